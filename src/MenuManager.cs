using UnityEngine;

/// <summary>
/// Keeps the page the menu is on and plays the hit particles of the menu character.
/// </summary>
public class MenuManager : MonoBehaviour {

	public static MenuManager _instance;

	public Pages _currentPage;
	public ParticleSystem hitParticles;

	void Awake () {
		_instance = this;
	}

	public void HitParticles () {
		hitParticles.Play();
	}
}
