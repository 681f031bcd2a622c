using UnityEngine;

public class MenuCharacter : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void Onjump(){
		// Detaching first makes the move target world space, so the parent's transform no longer
		// offsets or carries the character.
		transform.parent=null;
		// Linear ease over 0.5 seconds covers the path at constant speed.
		iTween.MoveTo(this.gameObject, iTween.Hash("x",-2.29f,"y", 30f,"z", 16.5f, "time", 0.5f,"easeType",iTween.EaseType.linear));
	}
	void HitParticleOnFlipHit(){
		MenuManager._instance.HitParticles();
	}
}
