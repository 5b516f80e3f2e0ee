/*
 * Drives a language picker that shows Lang.currentLang as a label. RightLang and LeftLang step an
 * index through a list of language codes and write each choice straight to Lang.currentLang.
 * ResetScene reloads the current scene only when the selected code differs from the one read at
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeLang : MonoBehaviour {

    /// <summary>
    /// Index into _langues; starts at the current language.
    /// </summary>
    private int _compteur;
    public UILabel _lang;
    public List<string> _langues = new List<string>();
    public string _actualLang;

	// Use this for initialization
	void Start () {
        _langues.Add("en");
        _langues.Add("fr");
        _langues.Add("de");

        _actualLang = Lang.currentLang;
        // IndexOf gives 2 for "de" and -1 for a code not in the list.
        _compteur = _langues.IndexOf(Lang.currentLang);

        if (Lang.currentLang == "en")
        {
            _lang.text = "English";
        }
        if (Lang.currentLang == "fr")
        {
            _lang.text = "Français";
        }
        if (Lang.currentLang == "de")
        {
            _lang.text = "Deutsch";
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void RightLang()
    {
        // The index moves between 0 and 1: from 0 it goes to 1, and from 1 or 2 it goes to 0.
        if (_compteur < 1)
        {
            _compteur++;
        }
        else
        {
            _compteur = 0;
        }    
        Lang.currentLang = _langues[_compteur];

        if (Lang.currentLang == "en")
        {
            _lang.text = "English";
        }
        if (Lang.currentLang == "fr")
        {
            _lang.text = "Français";
        }
        if (Lang.currentLang == "de")
        {
            _lang.text = "Deutsch";
        }
    }

    public void LeftLang()
    {
        if (_compteur > 0)
        {
            _compteur--;
        }
        else
        {
            // From 0, or from -1 set in Start, the index goes to 1.
            _compteur = 1;
        }
        Lang.currentLang = _langues[_compteur];

        if (Lang.currentLang == "en")
        {
            _lang.text = "English";
        }
        if (Lang.currentLang == "fr")
        {
            _lang.text = "Français";
        }
        if (Lang.currentLang == "de")
        {
            _lang.text = "Deutsch";
        }
    }

    public void ResetScene()
    {
        // Compares the code at the current index with the one stored in Start, so stepping away
        // and back to the starting language causes no reload.
        if (_actualLang != _langues[_compteur])
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
       
    }
}
