/*
 * Holds references to one objective row's label, background and yes/no check sprites.
 */
using UnityEngine;

public class UIObjective : MonoBehaviour {

    public UILabel labelObjective;
    public UISprite backObjective;
    public UISprite checkYes;
    public UISprite checkNo;
    
}
