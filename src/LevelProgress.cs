/*
 * Loading screen: Start shows a random background and one random text object, defaults the static
 * scene name to "Menu", and starts loading that scene asynchronously. Update then mirrors the load
 * progress on the bar and label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class LevelProgress : MonoBehaviour {
	public Text loadingText;
	public Image ProgressBar;
    public Image loadingBG;
    AsyncOperation async;
	public static string loadLevelName;

    public GameObject[] textDisplay;
    public Sprite[] _images;
	
	void Start () {
        loadingBG.sprite = _images[UnityEngine.Random.Range(0, _images.Length)];
        textDisplay[UnityEngine.Random.Range(0,textDisplay.Length)].SetActive(true);
        Time.timeScale = 1;
        
		if(loadLevelName==null)
		{
            loadLevelName = "Menu";
		}
		ProgressBar.fillAmount=0;
	    StartCoroutine(LoadLevel(loadLevelName));
        
	}
	
	
	IEnumerator LoadLevel(string Level)
	{
		async = Application.LoadLevelAsync(Level);
		yield return async;
	}
	
	void Update () {
	
	if(async!=null)
	{
		// From 0.8 on, progress times 10 exceeds 1 and the Image keeps fillAmount at 1, so the bar
		// and label jump to full; below that, 0.5 shows "Loading 50%".
		if (async.progress >= 0.8f){
            ProgressBar.fillAmount = async.progress * 10;

		}else {
		ProgressBar.fillAmount =async.progress;
		
		}
	
	
        loadingText.text = "Loading " + (int)(ProgressBar.fillAmount * 100)+"%";
	}
	}
}
