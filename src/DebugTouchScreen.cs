/*
 * Debug overlay that labels a single touch as falling on the left or right half of the screen and
 * prints that label in a strip at the top through the immediate-mode GUI.
 */
using UnityEngine;

public class DebugTouchScreen : MonoBehaviour {

    public string _partstring;
	void Start () 
	{
	
	}

	void Update ()
	{

        Touch[] touches = Input.touches;

        if (touches.Length == 1)
        {
            // Screen.width / 2 is integer division, and a touch exactly on that x reports
            // "Nothing". With zero or several touches the previous label is kept.
            if (touches[0].position.x < (Screen.width / 2))
            {
                _partstring = "Left";
            }
            else if (touches[0].position.x > (Screen.width / 2))
            {
                _partstring = "Right";
            }
            else
            {
                _partstring = "Nothing";
            }
        }
	}

	void OnGUI() 
	{
		var widthStyle = Screen.width;
		var heightStyle = Screen.height;
		var style= new GUIStyle();
		var rect= new Rect(0,0,widthStyle,heightStyle * 2/100);
		style.alignment =TextAnchor.UpperLeft;
		style.fontSize=heightStyle*2/50;
		style.normal.textColor= new Color (0.0f, 0.0f, 0.5f, 1.0f);
		string text=string.Format("Input"+ _partstring );
		GUI.Label(rect,text,style);
	}
}
