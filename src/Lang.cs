/*
 * Holds display text for three languages in three string tables keyed by the same identifiers, and
 * returns the entry for the selected language. Init must run before Get, because the tables stay
 * null until Init builds them. Get then picks a table by comparing currentLang with "fr" and "de",
 * and falls back to the English table for any other value. Keys are fixed identifiers that can
 * differ from the text shown, so callers pass the key and display the value returned.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Lang {

	/// <summary>
	/// Get compares this with exact, case-sensitive string equality, so values such as "FR" or
	/// "fr-FR" count as unknown and get English text. A change takes effect on the next Get call;
	/// this class does not refresh text that was already fetched.
	/// </summary>
	public static string currentLang = "en";
	/// <summary>
	/// These stay null until Init runs, and each one maps the same set of keys to one language's
	/// text.
	/// </summary>
	private static Dictionary<string, string> en, fr, de;

	/// <summary>
	/// Looks up key in the table chosen by currentLang. For example, with currentLang "fr",
	/// Get("Mom") returns "Maman"; with "es" the else branch runs and returns "Mom". A key missing
	/// from the chosen table throws KeyNotFoundException and a null key throws
	/// ArgumentNullException. Calling before Init throws NullReferenceException because no table
	/// exists yet.
	/// </summary>
	public static string Get(string key)
	{
		if(currentLang == "en")
		{
			return en[key];
		}
		else if (currentLang == "fr")
		{
			return fr[key];
		}
		else if (currentLang == "de")
		{
			return de[key];
		}
		else
		{
			// default
			return en[key];
		}
	}

	/// <summary>
	/// Builds all three tables from scratch. Dictionary.Add throws ArgumentException if one key is
	/// added twice to the same table, so a new entry needs a key not already used in that table. A
	/// key must exist in all three tables for Get to succeed in every language.
	/// </summary>
	public static void Init()
	{
		
		// New instances replace any tables from an earlier Init, so calling Init again refills
		// them without duplicate-key errors instead of adding to old data.
		en = new Dictionary<string, string>();
		fr = new Dictionary<string, string>();
		de = new Dictionary<string, string>();

		// Char name
        en.Add("Angelo", "Angelo");
        // Keys here are identifiers, not names. In English "Alvina" shows as "Elena" and "Victor"
        // as "Sherwood", while the French table keeps "Alvina" and "Victor", so a key must never
        // be built from the text on screen.
        en.Add("Lola", "Lola");
        en.Add("Mom", "Mom");
        en.Add("Alvina", "Elena");
        en.Add("Peter", "Peter");
        en.Add("Victor", "Sherwood");
        en.Add("Dad", "Dad");
        en.Add("Monica", "Monica");
        en.Add("Axel", "Alex");
        en.Add("Eddy", "Eddy");
        en.Add("Manetti", "Manetti");
        en.Add("Gigi", "Gigi");
        en.Add("Candy", "Candy");
        en.Add("Brandy", "Brandy");
        en.Add("Tracy", "Tracy");
        en.Add("Gilbert", "Geezer");
   
        // French renames some characters differently from English: "Monica" becomes "Olivia" and
        // "Candy" becomes "Annie". A name shown in one language therefore cannot be matched back
        // to its key.
        fr.Add("Angelo", "Angelo");
        fr.Add("Lola", "Lola");
        fr.Add("Mom", "Maman");
        fr.Add("Alvina", "Alvina");
        fr.Add("Peter", "Pierre");
        fr.Add("Victor", "Victor");
        fr.Add("Dad", "Papa");
        fr.Add("Monica", "Olivia");
        fr.Add("Axel", "Alex");
        fr.Add("Eddy", "Eddy");
        fr.Add("Manetti", "Manetti");
        fr.Add("Gigi", "Gigi");
        fr.Add("Candy", "Annie");
        fr.Add("Brandy", "Lucie");
        fr.Add("Tracy", "Gladys");
        fr.Add("Gilbert", "Gilbert");
        
        // German character entries return the key text unchanged, so with currentLang "de",
        // Get("Alvina") returns "Alvina" rather than the English "Elena".
        de.Add("Angelo", "Angelo");
        de.Add("Lola", "Lola");
        de.Add("Mom", "Mom");
        de.Add("Alvina", "Alvina");
        de.Add("Peter", "Peter");
        de.Add("Victor", "Victor");
        de.Add("Dad", "Dad");
        de.Add("Monica", "Monica");
        de.Add("Axel", "Axel");
        de.Add("Eddy", "Eddy");
        de.Add("Manetti", "Manetti");
        de.Add("Gigi", "Gigi");
        de.Add("Candy", "Candy");
        de.Add("Brandy", "Brandy");
        de.Add("Tracy", "Tracy");
        de.Add("Gilbert", "Gilbert");

		// board
        en.Add("SilverSurf", "Silver Surf");
        // Board keys have no spaces and the English values add them, so "MiniCruiserBlue" becomes
        // "Mini Cruiser Blue"; lookups must use the key without spaces.
        en.Add("HotDog", "Hot Dog");
        en.Add("MiniCruiserBlue", "Mini Cruiser Blue");
        en.Add("MiniCruiserRed", "Mini Cruiser Red");
        en.Add("MiniCruiserYellow", "Mini Cruiser Yellow");
        en.Add("MiniCruiserOrange", "Mini Cruiser Orange");
        en.Add("MiniCruiserPurple", "Mini Cruiser Purple");
        en.Add("MiniCruiserGreen", "Mini Cruiser Green");
        en.Add("Inferno", "Inferno");
        en.Add("TheKing", "The King");
        en.Add("BackToPink", "Back To Pink");
        en.Add("Rainbow", "Rainbow");
        en.Add("GoldenSkate", "Golden Skate");
        en.Add("RedSkate", "Red Skate");
        en.Add("BlueSkate", "Blue Skate");
        en.Add("PaintedSkate", "Painted Skate");
        en.Add("ClassicSkate", "Classic Skate");
        en.Add("BlueSurf", "Blue Surf");
        en.Add("OrangeSurf", "Orange Surf");
        en.Add("Woodboard", "Woodboard");
        en.Add("Treeboard", "Treeboard");
        en.Add("TurboSkate", "Turbo Skate");
        en.Add("Hoverboard", "Hoverboard");

        // Several French board entries keep the English value, so only some boards change name
        // when the language switches.
        fr.Add("SilverSurf", "Surf d'argent");
        fr.Add("HotDog", "Hot Dog");
        fr.Add("MiniCruiserBlue", "Mini Cruiser Blue");
        fr.Add("MiniCruiserRed", "Mini Cruiser Red");
        fr.Add("MiniCruiserYellow", "Mini Cruiser Yellow");
        fr.Add("MiniCruiserOrange", "Mini Cruiser Orange");
        fr.Add("MiniCruiserPurple", "Mini Cruiser Purple");
        fr.Add("MiniCruiserGreen", "Mini Cruiser Green");
        fr.Add("Inferno", "Inferno");
        fr.Add("TheKing", "Le King");
        fr.Add("BackToPink", "Rose Bonbon");
        fr.Add("Rainbow", "Rainbow");
        fr.Add("GoldenSkate", "Skate d'or");
        fr.Add("RedSkate", "Le Rouge");
        fr.Add("BlueSkate", "Le Bleu");
        fr.Add("PaintedSkate", "Multicolor");
        fr.Add("ClassicSkate", "Le classique");
        fr.Add("BlueSurf", "Blue Surf");
        fr.Add("OrangeSurf", "Orange Surf");
        fr.Add("Woodboard", "Woodboard");
        fr.Add("Treeboard", "Treeboard");
        fr.Add("TurboSkate", "Turbo Skate");
        fr.Add("Hoverboard", "Hoverboard");

        de.Add("SilverSurf", "Silver Surf");
        de.Add("HotDog", "Hot Dog");
        de.Add("MiniCruiserBlue", "Mini Cruiser Blue");
        de.Add("MiniCruiserRed", "Mini Cruiser Red");
        de.Add("MiniCruiserYellow", "Mini Cruiser Yellow");
        de.Add("MiniCruiserOrange", "Mini Cruiser Orange");
        de.Add("MiniCruiserPurple", "Mini Cruiser Purple");
        de.Add("MiniCruiserGreen", "Mini Cruiser Green");
        de.Add("Inferno", "Inferno");
        de.Add("TheKing", "The King");
        de.Add("BackToPink", "Back To Pink");
        de.Add("Rainbow", "Rainbow");
        de.Add("GoldenSkate", "Golden Skate");
        de.Add("RedSkate", "Red Skate");
        de.Add("BlueSkate", "Blue Skate");
        de.Add("PaintedSkate", "Painted Skate");
        de.Add("ClassicSkate", "Classic Skate");
        de.Add("BlueSurf", "Blue Surf");
        de.Add("OrangeSurf", "Orange Surf");
        de.Add("Woodboard", "Woodboard");
        de.Add("Treeboard", "Treeboard");
        de.Add("TurboSkate", "Turbo Skate");
        de.Add("Hoverboard", "Hoverboard");

        // hats
        en.Add("PanItUp", "Pan It Up");
        // "NoHat" has its own entry, so the choice of no hat is looked up like any other hat.
        en.Add("WorkWorkWork", "Work Work Work");
        en.Add("BeCool", "Be Cool");
        en.Add("DavyCrockett", "Davy Crockett");
        en.Add("EthanHelmet", "Ethan Helmet");
        en.Add("ClassyLady", "Classy Lady");
        en.Add("BrownFedora", "Brown Fedora");
        en.Add("RedFedora", "Red Fedora");
        en.Add("GreenFez", "Green Fez");
        en.Add("PurpleFez", "Purple Fez");
        en.Add("RedFez", "Red Fez");
        en.Add("OnTheBeach", "On The Beach");
        en.Add("Milady", "Milady");
        en.Add("HighRainbow", "High Rainbow");
        en.Add("Leprechaun", "Leprechaun");
        en.Add("FlyAway", "Fly Away");
        en.Add("GreenCowboy", "Green Cowboy");
        en.Add("PurpleCowboy", "Purple Cowboy");
        en.Add("LolaHelmet", "Lola Helmet");
        en.Add("RabbitHole", "Rabbit Hole");
        en.Add("Derby", "Derby");
        en.Add("RidiculousHat", "Ridiculous Hat");
        // The key is spelled "SheerwoodHelmet" while the English value reads "Sherwood Helmet".
        // Dictionary lookups match the exact characters, so callers must pass the key as spelled
        // here.
        en.Add("SheerwoodHelmet", "Sherwood Helmet");
        en.Add("Sombrero", "Sombrero");
        en.Add("TracyHelmet", "Tracy Helmet");
        en.Add("ForThor", "For Thor");
        en.Add("Hermes", "Hermes");
        en.Add("AlonzoHelmet", "Alonzo Helmet");
        en.Add("AngeloHelmet", "Angelo Helmet");
        en.Add("LookAtMyHorse", "Look At My Horse");
        en.Add("Winter", "Winter");
        en.Add("Cap", "Cap");
        en.Add("NoHat", "No Hat");
        en.Add("Thirsty", "Thirsty");

        fr.Add("PanItUp", "A la Casserole");
        fr.Add("WorkWorkWork", "Au boulot");
        fr.Add("BeCool", "A la cool");
        fr.Add("DavyCrockett", "Davy Crockett");
        fr.Add("EthanHelmet", "Casque d'Ethan");
        fr.Add("ClassyLady", "Plume plume plume");
        fr.Add("BrownFedora", "Fedora marron");
        fr.Add("RedFedora", "Fedora rouge");
        fr.Add("GreenFez", "Fez vert");
        fr.Add("PurpleFez", "Fez violet");
        fr.Add("RedFez", "Fez rouge");
        fr.Add("OnTheBeach", "A la plage");
        fr.Add("Milady", "Milady");
        fr.Add("HighRainbow", "Haut de ciel");
        fr.Add("Leprechaun", "Leprechaun");
        fr.Add("FlyAway", "Fly Away");
        fr.Add("GreenCowboy", "Cowboy vert");
        fr.Add("PurpleCowboy", "Cowboy violet");
        fr.Add("LolaHelmet", "Casque de Lola");
        fr.Add("RabbitHole", "Magicien");
        fr.Add("Derby", "Chic");
        fr.Add("RidiculousHat", "Chapeau ridicule");
        fr.Add("SheerwoodHelmet", "Caque de Victor");
        fr.Add("Sombrero", "Sombrero");
        fr.Add("TracyHelmet", "Casque de Tracy");
        fr.Add("ForThor", "Pour Thor");
        fr.Add("Hermes", "Hermes");
        fr.Add("AlonzoHelmet", "Casque d'Alonzo");
        fr.Add("AngeloHelmet", "Casque d'Angelo");
        fr.Add("LookAtMyHorse", "A cheval");
        fr.Add("Winter", "Bonnet");
        fr.Add("Cap", "Casquette");
        fr.Add("NoHat", "Aucun");
        fr.Add("Thirsty", "CocaCocasque");

        de.Add("PanItUp", "Pan It Up");
        de.Add("WorkWorkWork", "Work Work Work");
        de.Add("BeCool", "Be Cool");
        de.Add("DavyCrockett", "Davy Crockett");
        de.Add("EthanHelmet", "Ethan Helmet");
        de.Add("ClassyLady", "Classy Lady");
        de.Add("BrownFedora", "Brown Fedora");
        de.Add("RedFedora", "Red Fedora");
        de.Add("GreenFez", "Green Fez");
        de.Add("PurpleFez", "Purple Fez");
        de.Add("RedFez", "Red Fez");
        de.Add("OnTheBeach", "On The Beach");
        de.Add("Milady", "Milady");
        de.Add("HighRainbow", "High Rainbow");
        de.Add("Leprechaun", "Leprechaun");
        de.Add("FlyAway", "Fly Away");
        de.Add("GreenCowboy", "Green Cowboy");
        de.Add("PurpleCowboy", "Purple Cowboy");
        de.Add("LolaHelmet", "Lola Helmet");
        de.Add("RabbitHole", "Rabbit Hole");
        de.Add("Derby", "Derby");
        de.Add("RidiculousHat", "Ridiculous Hat");
        de.Add("SheerwoodHelmet", "Sherwood Helmet");
        de.Add("Sombrero", "Sombrero");
        de.Add("TracyHelmet", "Tracy Helmet");
        de.Add("ForThor", "For Thor");
        de.Add("Hermes", "Hermes");
        de.Add("AlonzoHelmet", "Alonzo Helmet");
        de.Add("AngeloHelmet", "Angelo Helmet");
        de.Add("LookAtMyHorse", "Look At My Horse");
        de.Add("Winter", "Winter");
        de.Add("Cap", "Cap");
        de.Add("NoHat", "No Hat");
        de.Add("Thirsty", "Thirsty");

		// tricks
        en.Add("PopShoveIt", "Pop Shove It");
        en.Add("FreakOllie", "Freak Ollie");
        // Keys can start with a digit, as "360Flip" does; they are plain strings, so identifier
        // naming rules do not apply. The key "Bicycle" shows as "Bicycle Flip".
        en.Add("360Flip", "360 Flip");
        en.Add("Superman", "Superman");
        en.Add("Bicycle", "Bicycle Flip");
        en.Add("Spin", "Spin");
        en.Add("Star", "Star");
        en.Add("360Star", "360 Star");
        en.Add("Bomb", "Bomb");
        en.Add("SkatyBird", "Skaty Bird");
        en.Add("Yoga", "Yoga");
        en.Add("Chill", "Chill");
        en.Add("Angel", "Angel");
        en.Add("Torpedo", "Torpedo");
        en.Add("Kickflip", "Kickflip");

        // Trick names are the same text in all three tables, so switching language leaves them
        // unchanged.
        fr.Add("PopShoveIt", "Pop Shove It");
        fr.Add("FreakOllie", "Freak Ollie");
        fr.Add("360Flip", "360 Flip");
        fr.Add("Superman", "Superman");
        fr.Add("Bicycle", "Bicycle Flip");
        fr.Add("Spin", "Spin");
        fr.Add("Star", "Star");
        fr.Add("360Star", "360 Star");
        fr.Add("Bomb", "Bomb");
        fr.Add("SkatyBird", "Skaty Bird");
        fr.Add("Yoga", "Yoga");
        fr.Add("Chill", "Chill");
        fr.Add("Angel", "Angel");
        fr.Add("Torpedo", "Torpedo");
        fr.Add("Kickflip", "Kickflip");

        de.Add("PopShoveIt", "Pop Shove It");
        de.Add("FreakOllie", "Freak Ollie");
        de.Add("360Flip", "360 Flip");
        de.Add("Superman", "Superman");
        de.Add("Bicycle", "Bicycle Flip");
        de.Add("Spin", "Spin");
        de.Add("Star", "Star");
        de.Add("360Star", "360 Star");
        de.Add("Bomb", "Bomb");
        de.Add("SkatyBird", "Skaty Bird");
        de.Add("Yoga", "Yoga");
        de.Add("Chill", "Chill");
        de.Add("Angel", "Angel");
        de.Add("Torpedo", "Torpedo");
        de.Add("Kickflip", "Kickflip");

		// Buttons 
		en.Add("PUSH", "PUSH");	
		// These upper-case button keys are separate entries from the mixed-case "Land" key further
		// down. The lookup is case-sensitive, so "LAND" and "Land" return different values in
		// French ("PLAQUE" and "Plaque").
		en.Add("JUMP", "JUMP");	
		en.Add("HOLD", "HOLD");	
        en.Add("LAND", "LAND");

        fr.Add("PUSH", "POUSSE");	
		fr.Add("JUMP", "SAUTE");	
		fr.Add("HOLD", "MAINTIENS");	
        fr.Add("LAND", "PLAQUE");

        de.Add("PUSH", "PUSH");	
		de.Add("JUMP", "JUMP");	
		de.Add("HOLD", "HOLD");	
        de.Add("LAND", "LAND");

        // Tutorial
        en.Add("Tuto1", "to move forward");
        // Tutorial values are lower-case fragments such as "to move forward". Shown alone, each
        // reads as an incomplete sentence, so callers need to join it with other text.
        en.Add("Tuto2", "to avoid obstacles");
        en.Add("Tuto3", "to jump higher!");
        en.Add("Tuto4", "After a jump");
        en.Add("Tuto5", "just before touching ground to get a score bonus");
        en.Add("Tuto6", "at the right time to grind a rail");

        fr.Add("Tuto1", "pour avancer plus vite");
        fr.Add("Tuto2", "par dessus les obstacles");
        fr.Add("Tuto3", "pour sauter plus haut");
        fr.Add("Tuto4", "Après un saut");
        fr.Add("Tuto5", "juste avant de toucher le sol pour gagner un bonus de score");
        fr.Add("Tuto6", "just avant de toucher le rail pour slider");
        
        de.Add("Tuto1", "to move forward");
        de.Add("Tuto2", "to avoid obstacles");
        de.Add("Tuto3", "to jump higher!");
        de.Add("Tuto4", "After a jump");
        de.Add("Tuto5", "just before touching ground to get a score bonus");
        de.Add("Tuto6", "at the right time to grind a rail");
		
		//objectifs
		en.Add("GetScore", "Get a score of");
		// Objective labels are fragments that sit next to a number. "GetScore" and
		// "DoItInLessThan" end just before the value, the French "GetCombo" ends with "x" for the
		// combo count, and "TricksCorrectly" begins after a count. For example, a score goal of
		// 5000 reads "Get a score of 5000" once the caller appends the number.
		en.Add("GetCombo", "Get to combo");
		en.Add("DoItInLessThan", "Do it in less than");
		en.Add("TricksCorrectly", "tricks with GOOD or PERFECT");
		
		fr.Add("GetScore", "Fais un score de");
		fr.Add("GetCombo", "Réussi un combo x");
		fr.Add("DoItInLessThan", "Finis en moins de");
		fr.Add("TricksCorrectly", "sauts en BIEN ou PARFAIT");
		
		de.Add("GetScore", "Ich bin ein Berliner");
		de.Add("GetCombo", "Ich bin ein Berliner");
		de.Add("DoItInLessThan", "Ich bin ein Berliner");
		de.Add("TricksCorrectly", "Ich bin ein Berliner");
		//M1
        en.Add("M1N03obj1", "Grind the first rail");
        // Mission objective keys are added in en, fr, de triplets, so each key's three texts sit
        // together. Values come back exactly as written, including the trailing space in the
        // battery objective.
        fr.Add("M1N03obj1", "Slide la première barrière");
        de.Add("M1N03obj1", "Ich bin ein Berliner");

        en.Add("M1N07obj1", "Jump over the big tree");
        fr.Add("M1N07obj1", "Saute par dessus le grand arbre");
        de.Add("M1N07obj1", "Ich bin ein Berliner");

        en.Add("M1N10obj2", "Grind the big bloc");
        fr.Add("M1N10obj2", "Slide le gros bloc");
        de.Add("M1N10obj2", "Ich bin ein Berliner");

        en.Add("M1N11obj2", "Jump over the cars");
        fr.Add("M1N11obj2", "Saute au dessus des voitures");
        de.Add("M1N11obj2", "Ich bin ein Berliner");

        en.Add("M1N13obj1", "Get the 2 batteries ");
        fr.Add("M1N13obj1", "Récupère les 2 piles ");
        de.Add("M1N13obj1", "Ich bin ein Berliner");

        en.Add("M1N14obj3", "Jump the mega gap");
        fr.Add("M1N14obj3", "Franchis le méga saut");
        de.Add("M1N14obj3", "Ich bin ein Berliner");

        en.Add("M1N15obj1", "Hack the TV Network with a gap");
        fr.Add("M1N15obj1", "Pirate la télévision en sautant l'antenne");
        de.Add("M1N15obj1", "Ich bin ein Berliner");

        //M2
        en.Add("M2N01obj1", "Get the 5 red helmets");
        // Counts are written into the text, as in "Get the 5 red helmets". Changing how many items
        // a level needs therefore also means editing this entry in every table.
        fr.Add("M2N01obj1", "Récupère les 5 casques rouges");
        de.Add("M2N01obj1", "Ich bin ein Berliner");

        en.Add("M2N02obj1", "Jump over the sandbox");
        fr.Add("M2N02obj1", "Saute par dessus du bac à sable");
        de.Add("M2N02obj1", "Ich bin ein Berliner");

        en.Add("M2N03obj1", "Grind the soccer's goal");
        fr.Add("M2N03obj1", "Slide sur la cage de foot");
        de.Add("M2N03obj1", "Ich bin ein Berliner");

        en.Add("M2N04obj1", "Get the 6 red helmets");
        fr.Add("M2N04obj1", "Récupère les 6 casques rouges");
        de.Add("M2N04obj1", "Ich bin ein Berliner");

        en.Add("M2N05obj1", "Convert the try through the rugby posts!");
        fr.Add("M2N05obj1", "Transforme l'essai entre les poteaux de rugby!");
        de.Add("M2N05obj1", "Ich bin ein Berliner");

        //M3
        en.Add("M3N01obj2", "Grind the 2 lights in the classrooms");
        // French values here contain accented characters such as "é", so the text component that
        // shows them needs a font with those glyphs.
        fr.Add("M3N01obj2", "Slide les 2 lampes dans les salles de classe");
        de.Add("M3N01obj2", "Ich bin ein Berliner");

        en.Add("M3N02obj1", "Grind 3 self-service counters in the cafeteria");
        fr.Add("M3N02obj1", "Slide 3 comptoirs libre-service a la cantine");
        de.Add("M3N02obj1", "Ich bin ein Berliner");

        en.Add("M3N04obj2", "Get the 5 gold keys");
        fr.Add("M3N04obj2", "Récupère les 5 clefs en or");
        de.Add("M3N04obj2", "Ich bin ein Berliner");

        en.Add("M3N04obj3", "Grind 4 self-service counters in the cafeteria");
        fr.Add("M3N04obj3", "Slide 4 comptoirs libre-service a la cantine");
        de.Add("M3N04obj3", "Ich bin ein Berliner");

        en.Add("M3N06obj1", "Get the 3 coins");
        fr.Add("M3N06obj1", "Récupère les 3 pièces");
        de.Add("M3N06obj1", "Ich bin ein Berliner");

        en.Add("M3N07obj1", "Get the 10 coins");
        fr.Add("M3N07obj1", "Récupère les 10 pièces");
        de.Add("M3N07obj1", "Ich bin ein Berliner");

        en.Add("M3N08obj1", "Get the 5 coins");
        fr.Add("M3N08obj1", "Récupère les 5 pièces");
        de.Add("M3N08obj1", "Ich bin ein Berliner");

        en.Add("M3N09obj1", "Find the hidden classroom");
        fr.Add("M3N09obj1", "Trouve la salle de classe cachée");
        de.Add("M3N09obj1", "Ich bin ein Berliner");

        //In game, ui
        en.Add("Cupcakes", "cupcakes");
        // These are single words, and "Cupcakes" and "Rails" are lower case in every table, so
        // they read as parts of a longer label rather than whole sentences.
        en.Add("Get", "Get");
        en.Add("Land", "Land");
        en.Add("Grind", "Grind");
        en.Add("Rails", "rails");
        en.Add("Free", "Free");

        fr.Add("Cupcakes", "cupcakes");
        fr.Add("Get", "Ramasse");
        fr.Add("Land", "Plaque");
        fr.Add("Grind", "Slide");
        fr.Add("Rails", "rails");
        fr.Add("Free", "Gratuit");

        de.Add("Cupcakes", "cupcakes");
        de.Add("Get", "Get");
        de.Add("Land", "Land");
        de.Add("Grind", "Grind");
        de.Add("Rails", "rails");
        de.Add("Free", "Free");

        en.Add("Pause", "Pause");
        fr.Add("Pause", "Pause");
        de.Add("Pause", "Pause");

        // The key "Loterie" shows as "Fair" in English, so a key's wording does not follow any one
        // table's language.
        en.Add("Loterie", "Fair");
        fr.Add("Loterie", "Loterie");
        de.Add("Loterie", "Ich bin ein Berliner");

        // The German table repeats the English prize messages, so players with German selected see
        // English text here.
        en.Add("WonTrick", "You won a new trick!");
        fr.Add("WonTrick", "Tu as gagne une nouvelle figure !");
        de.Add("WonTrick", "You won a new trick!");

        // The prize messages differ per prize type: hat, board and character.
        en.Add("WonHat", "You won a new hat!");
        fr.Add("WonHat", "Tu as gagne un nouveau chapeau !");
        de.Add("WonHat", "You won a new hat!");

        en.Add("WonBoard", "You won a new board!");
        fr.Add("WonBoard", "Tu as gagne un nouveau skateboard !");
        de.Add("WonBoard", "You won a new board!");

        en.Add("WonChar", "You won a new character!");
        fr.Add("WonChar", "Tu as gagne un nouveau personnage !");
        de.Add("WonChar", "You won a new character!");

        en.Add("ConsolationPrize", "Consolation Prize");
        fr.Add("ConsolationPrize", "Prix de consolation");
        de.Add("ConsolationPrize", "Consolation Prize");

        // The "\n" escapes are compiled into real line breaks, so this popup text spans several
        // lines when shown.
        en.Add("PopupFair", "Not satisfied?\n\nWatch a video and try again for free!");
        fr.Add("PopupFair", "Déçu par le résultat ?\n\nRegarde une vidéo maintenant et relance la loterie gratuitement !");
        de.Add("PopupFair", "Ich bin ein Berliner!");

        // Unlike the fragments above, the popup messages are whole sentences and can be shown
        // without added text.
        en.Add("PopupGPS", "Please go to the options menu and activate GooglePlay services, it will only take a few seconds.");
        fr.Add("PopupGPS", "Merci d'activer les services Google Play via le menu d'options. Ca ne prendra que quelques secondes.");
        de.Add("PopupGPS", "Ich bin ein Berliner.");

        en.Add("LabelPopupVideo", "Watch a video now an get a free ticket to the lottery!");
        fr.Add("LabelPopupVideo", "Regarde une vidéo et tourne gratuitement la roue de la loterie !");
        de.Add("LabelPopupVideo", "Ich bin ein Berliner!");

        en.Add("LabelLoterie", "You just got a free ticket to the fair! Go on and try your luck!");
        fr.Add("LabelLoterie", "Tu as gagné un ticket gratuit pour la loterie ! Tente ta chance tout de suite !");
        de.Add("LabelLoterie", "Ich bin ein Berliner");

        en.Add("PopupDownload", "You need to download the new levels to continue to play. Don't worry, it's free! Be sure to have an internet connection to continue.");
        fr.Add("PopupDownload", "Tu dois télécharger les nouveaux niveaux pour continuer à jouer. Ne t'inquiète pas, c'est gratuit. Ta connexion internet doit être activée pour continuer.");
        de.Add("PopupDownload", "Ich bin ein Berliner.");

        en.Add("PopupDownloadError", "You need an internet connection to continue. Please connect your device to Wi-Fi or your 3G or 4G network.");
        fr.Add("PopupDownloadError", "Tu as besoin d'une connexion internet pour continuer. Connecte-toi au Wi-Fi ou à la 3G ou 4G.");
        de.Add("PopupDownloadError", "Ich bin ein Berliner.");

        en.Add("OK", "OK");
        fr.Add("OK", "OK");
        de.Add("OK", "OK");

        // GOOD and PERFECT are the grades named inside the "TricksCorrectly" text, and the French
        // "BIEN" and "PARFAIT" match the French value of that entry. A change to these grade words
        // needs the matching change there to keep the text consistent.
        en.Add("GOOD", "GOOD");
        fr.Add("GOOD", "BIEN");
        de.Add("GOOD", "GOOD");

        // The value already ends with an exclamation mark, so callers need not add one.
        en.Add("PERFECT", "PERFECT!");
        fr.Add("PERFECT", "PARFAIT!");
        de.Add("PERFECT", "PERFECT!");
    }
}
