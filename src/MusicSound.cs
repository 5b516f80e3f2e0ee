/*
 * Plays background music on one AudioSource: either the Menu clip or one of eight in-game tracks
 * picked at random, with the chosen track's path also shown on a UI label. Both kinds play only
 * while PersonalisationInformation._enableMusic is true. Update stops the source on every frame
 * while the loaded level is named Loto.
 */
using UnityEngine;

public class MusicSound : MonoBehaviour
{

    public PersonalisationInformation _soundEnabled;

    public AudioSource _source;

    private int _randomMusic;

    private UILabel _musicName;

    void Start()
    {
        // Start reads the flags from this object, but PlaySound later replaces this reference with
        // the one found on InformationContainer.
        _soundEnabled = GetComponent<PersonalisationInformation>();
    }

    void Update()
    {
		if (Application.loadedLevelName == "Loto") 
			{
				_source.Stop();
			}
    }


	public void playMenuMusic()
	{
		PlaySound();
	}




	public void playInGameMusic()
	{

		if (GetComponent<PersonalisationInformation>()._enableMusic)
		{
			// Integer Random.Range excludes its upper bound, so the draw is 1 to 8 and exactly one
			// case below matches.
			_randomMusic = Random.Range(1, 9);
			switch (_randomMusic)
			{

			case 1 :

					_source.clip = Resources.Load("Musique/music_01") as AudioClip;
					_source.Play();

					// This overload takes a delay in samples at an assumed 44100 Hz, so the clip
					// is scheduled to play again from the start after about one second.
					_source.Play(44100);

					// The label is looked up only while _musicName is unset; once cached, later
					// tracks reuse it without another search.
					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_01";

					break;

				case 2 :

					_source.clip = Resources.Load("Musique/music_02") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_02";

					break;

				case 3 :

					_source.clip = Resources.Load("Musique/music_03") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_03";

					break;

				case 4 :

					_source.clip = Resources.Load("Musique/music_04") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_04";

					break;

				case 5 :

					_source.clip = Resources.Load("Musique/music_05") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_05";

					break;

				case 6 :

					_source.clip = Resources.Load("Musique/music_06") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_06";

					break;

				case 7 :

					_source.clip = Resources.Load("Musique/music_07") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_07";

					break;

				case 8 :

					_source.clip = Resources.Load("Musique/music_08") as AudioClip;
					_source.Play();

					_source.Play(44100);

					while (_musicName == null)
					{
						_musicName = GameObject.Find("UI Root/MusicLabel").GetComponent<UILabel>();
					}
					_musicName.text = "Musique/music_08";

					break;

			}

		}
	}


	public void PlaySound()
	{
		// The music flag is fetched by name on each call, and the Menu clip is loaded from
		// Resources every time it plays.
		_soundEnabled = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();

		if (_soundEnabled._enableMusic)
		{
			_source.clip = Resources.Load("Musique/Menu") as AudioClip;
			_source.Play();
		}
    }
}
