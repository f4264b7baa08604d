/*
 * Animates a coin icon as a GUITexture. It starts 20x20 and transparent, then each frame eases
 * toward a target near minus half the screen width, grows 0.5 per side up to 30, fades in and then
 * out, and destroys itself within 5 pixels of the target.
 */
using UnityEngine;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;

public class GoldSprite : MonoBehaviour{
	private Vector2 vA;
	private Vector2 vB;
	private int alphaNum=1;
	private int goldScale=30;
	
	public virtual void Start () {
		int randomX=Random.Range(-10,10);
		int randomY=Random.Range(30,50);
		
		vB.x=Screen.width/-2+randomX;
		vB.y=Screen.height/4+30;
		
		//==========
		Rect inset=guiTexture.pixelInset;
		inset.y=randomY;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.width=20;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.height=20;
		guiTexture.pixelInset=inset;
		Color color=guiTexture.color;
		color.a=0;
		guiTexture.color=color;
		//============== 
		
	}
	
	public virtual void Update () {

		vA.x=guiTexture.pixelInset.x;
		vA.y=guiTexture.pixelInset.y;
		// Each frame covers deltaTime*2 of the remaining gap, about 3.3% at 60 fps, so the motion
		// slows near the end.
		Vector2 result=Vector2.Lerp(vA,vB,Time.deltaTime*2);
		
		Rect inset=guiTexture.pixelInset;
		inset.x=result.x;	
		inset.y=result.y;
		inset.width+=0.5f;
		inset.height+=0.5f;
		
		if(inset.width>goldScale)inset.width=goldScale;
		if(inset.height>goldScale)inset.height=goldScale;
		guiTexture.pixelInset=inset;
		
		Color color=guiTexture.color;
		// Once alpha reaches 1 the step turns negative for good, so the icon then fades out.
		if(color.a>=1)alphaNum=-1;
		color.a+=0.03f*alphaNum; 
		guiTexture.color=color;
		
		if(Vector2.Distance(vA,vB)<5)Destroy(this.gameObject);
		
	}
}
