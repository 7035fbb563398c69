/*
 * Sizes this object's GUITexture once, on Start, from theSize given in a 1280x800 layout; for
 * example, theSize 640x400 covers half the screen's width and half its height.
 */
using UnityEngine;

public class SelfTextureSizer : MonoBehaviour {

    public Vector2 theSize;

    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;


	
	// Use this for initialization
	void Start () {
        GuiTextureSizer(GetComponent<GUITexture>(), theSize.x, theSize.y);       
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }  

}
