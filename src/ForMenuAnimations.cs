/*
 * Plays the intro and outro tweens of one menu page using iTween, with _page choosing which set.
 * OnEnable records each button's anchored position and collapses the title, bottom bar, title
 * background fill and buttons. A caller then runs PlayAnimations, which picks the forward or
 * reverse variant for the page. Forward variants grow and slide the pieces in and fade the texts
 * up through the FillAmount and ChangeAlphaVal callbacks; all but the level complete and level
 * fail variants also record the page in MenuManager. Reverse variants shrink everything, fire the
 * board's "Reverse" animator trigger and schedule After, whose deactivation runs OnDisable to
 * restore the buttons and hide the texts for the next showing.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Unity adds a Canvas and a GraphicRaycaster next to this component if they are missing, so the
/// page can be drawn and its buttons can receive clicks.
/// </summary>
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(GraphicRaycaster))]

public class ForMenuAnimations : MonoBehaviour {

    /// <summary>
    /// Chooses the branch in PlayAnimations, decides whether OnEnable captures pos1 and pos2, and
    /// decides whether Start may hide buttons[13].
    /// </summary>
    public Pages _page;


    public Image title;
    public Image titleBG;
    public Image bgBoard;
    /// <summary>
    /// Every entry needs a RectTransform, because OnEnable reads each one's anchored position
    /// without checking.
    /// </summary>
    public GameObject[] buttons;
    /// <summary>
    /// Every entry must carry a Text component, since Start, OnDisable and ChangeAlphaVal fetch it
    /// without checking.
    /// </summary>
    public GameObject[] texts;
    public GameObject downBar;

	
	public bool reverse;
	
	/// <summary>
	/// Anchored positions of buttons, index for index, captured in OnEnable and written back in
	/// OnDisable.
	/// </summary>
	Vector3[] pos;
	/// <summary>
	/// Anchored positions of downBar (pos1) and title (pos2), taken in OnEnable for the theme and
	/// upgrade pages, then used as the local targets OnUpgradePageCall moves those pieces back to.
	/// </summary>
	public Vector2 pos1, pos2;
	/// <summary>
	/// Static, so the count is shared by every instance and outlives the page object instead of
	/// starting over with it.
	/// </summary>
	public static int UpgradePageCount = 0;
    /// <summary>
    /// Counts theme page visits in a repeating cycle of 1, 2, 3, 4, 0, wrapping in
    /// OnThemeSelctionCall.
    /// </summary>
    public static int UpgradePageCountUlAllL = 0;
    /// <summary>
    /// Activated by OnUpgradePageCall and deactivated by OnUpgradePageReverse, so it must be
    /// assigned on the upgrade page.
    /// </summary>
    public GameObject UpgaradePopUp;

	void OnEnable()
	{

		// OnEnable runs on every activation, and before Start on the first one, so the positions
		// are read while the buttons are still at rest.
		pos= new Vector3[buttons.Length];

		
		for(int i=0;i<buttons.Length;i++)
		{
			
			pos[i]=buttons[i].GetComponent<RectTransform>().anchoredPosition;
		}
        // These null checks let a page enable without these pieces, but the page methods use
        // downBar and title without checks.
        if (titleBG != null)
        {
            titleBG.fillAmount = 0;
        }
        if (downBar != null)
        {
            downBar.transform.localScale = Vector3.zero;
        }
        if (title != null)
        {
            title.transform.localScale = Vector3.zero;
        }
       
        for (int i = 0; i < buttons.Length; i++)
        {

            // x 0 hides the button while y stays 1, so the later ScaleTo calls that set x back to
            // 1 read as a horizontal unfold.
            buttons[i].transform.localScale = new Vector3(0, 1, 0);
        }
		

        if (_page == Pages.ThemeSelection || _page == Pages.Upgrades)
        {
		    // pos1 starts at zero unless set in the inspector, so the capture happens on the first
		    // enable and is kept even though OnUpgradePageReverse leaves the pieces at y 0; if the
		    // captured y is itself 0, the values are taken again on the next enable.
		    if(pos1.y==0)
            {
			pos1=downBar.GetComponent<RectTransform>().anchoredPosition;
			pos2=title.GetComponent<RectTransform>().anchoredPosition;
            }
        }
    }

    void Start()
    {
        // Start runs only once, after the first OnEnable; later showings rely on OnDisable to set
        // the alpha back to zero.
        for (int i = 0; i < texts.Length; i++)
        {
            Color c = texts[i].GetComponent<Text>().color;
            texts[i].GetComponent<Text>().color = new Color(c.r, c.g, c.b, 0);
        }
        // The button is hidden only when the stored string equals "success" on the menu page,
        // which then needs at least 14 buttons; any other stored value, or none, leaves it shown.
        if(PlayerPrefs.GetString("NoAdsRequired")=="success"&&_page==Pages.Menu)
        {
            buttons[13].SetActive(false);
        }
    }

	/// <summary>
	/// Reached when After deactivates the page: buttons regain full scale and their captured
	/// positions, and texts go transparent, since Start will not run again to hide them.
	/// </summary>
	void OnDisable()
	{
		for(int i=0;i<buttons.Length;i++)
		{
            buttons[i].transform.localScale = new Vector3(1, 1, 1);
            buttons[i].GetComponent<RectTransform>().anchoredPosition = pos[i];
		}

        for (int i = 0; i < texts.Length; i++)
        {
            Color c = texts[i].GetComponent<Text>().color;
            texts[i].GetComponent<Text>().color = new Color(c.r, c.g, c.b, 0);
        }
	}
	
	
	/// <summary>
	/// The parameter, not the field of the same name, decides the direction. levelComplete and
	/// levelFail ignore it and always play their forward variant, and any other page value matches
	/// no case and does nothing.
	/// </summary>
	public void PlayAnimations(bool reverse)
	{
		switch(_page)
		{		
		case Pages.Menu:
		if(reverse)
		{
		OnMenuPageReverse();
		
		}
		else
		{
		OnMenuPageCall();
		
		
		}
			break;
			
		case Pages.Settings:
		if(reverse)
		{
		OnSettingsPageReverse();
		
		}
		else
		{
		OnSettingsPageCall();
		
		
		}
			break;
		
		
		case Pages.Store:
		if(reverse)
		{
		OnStorePageReverse();
		
		}
		else
		{
		OnStorePageCall();
		
		
		}
			break;
			
		case Pages.ThemeSelection:
			if(reverse)
		{
		OnThemeSelctionBack();
		
		}
		else
		{
		OnThemeSelctionCall();
		
		
		}
		break;
		
		case Pages.LevlSelection:
		if(reverse)
		{
		OnLevelSelPageReverse();
		
		}
		else
		{
		OnLevelSelPageCall();
		
		
		}
		break;
				
		case Pages.Upgrades:
		if(reverse)
		{
		OnUpgradePageReverse();
		
		}
		else
		{
		OnUpgradePageCall();
		
		
		}
		break;
			
	case Pages.levelComplete:
		OnLevelCompleteCall();
			break;
			
		case Pages.levelFail:
		OnLevelFailCall();
			break;
			
			
		case Pages.coinStore:
		if(reverse)
		{
		OnCoinPageReverse();
		
		}
		else
		{
		OnCoinPageCall();
		
		
		}
			break;
			
		}
	
	}
	
	/// <summary>
	/// Timeline: buttons unfold from 1 s to 2 s, and bar and title slide from local y 0 back to
	/// their places from 1 s but stay at zero scale until they pop to full size at 1.5 s within 0.1
	/// s. The title background fills from 1.5 s to 2 s and the texts fade in from 1 s to 2 s.
	/// </summary>
	void OnCoinPageCall()
	{
		MenuManager._instance._currentPage = Pages.coinStore;
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",1.5f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",1.5f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1.5f,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",1f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",1,"time",1.2f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",1,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));
	}
	
	/// <summary>
	/// Bar and title shrink and the fill and text alpha drop to 0 over 0.3 s, buttons collapse from
	/// 0.2 s to 0.5 s, and After at 0.8 s deactivates the page once those tweens have ended.
	/// </summary>
	void OnCoinPageReverse()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","ChangeAlphaVal","time",0.3));
		
		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
		Invoke("After",0.8f);
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",0,"y",0,"delay",0.2f,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		}
		
	}


	void OnLevelCompleteCall()
	{
	    // Invoke and these tweens run on scaled time, so a timeScale of 0 left by the game would
	    // stall every delayed step below.
	    Time.timeScale=1;
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1,"easeType",iTween.EaseType.linear));
		
		
		for(int i=1;i<buttons.Length;i++)
		{
		// Every button but buttons[0] grows in after 0.5 s; buttons[0] follows separately after 2 s.
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",0.5,"easetype",iTween.EaseType.easeOutQuint));
		}
		// Needs at least one button, because buttons[0] is read here without a length check.
		iTween.ScaleTo(buttons[0].gameObject,iTween.Hash("x",1,"y",1,"delay",2f,"islocal",true,"time",0.5,"easetype",iTween.EaseType.easeOutQuint))
;		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));
	}	
	
	
	void OnLevelCompleteReverse()
	{
	
	}
	
	/// <summary>
	/// Only buttons[0] is grown, at 2.25 s, so any other buttons keep the (0,1,0) scale set in
	/// OnEnable and stay hidden on this page.
	/// </summary>
	void OnLevelFailCall()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",1.5f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",1.5f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		// Zeroing the scale first makes the board grow from nothing each time, starting at 1.2 s
		// over 0.5 s.
		bgBoard.gameObject.transform.localScale=Vector3.zero;
		iTween.ScaleTo(bgBoard.gameObject,iTween.Hash("x",1,"y",1,"delay",1.2f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.8f,"delay",1.5f,"easeType",iTween.EaseType.linear));
		iTween.ScaleTo(buttons[0].gameObject,iTween.Hash("x",1,"y",1,"delay",2.25f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint)); 
		Invoke("AfterVIew",1.8f);
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",1,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.5f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
	}
	
	void AfterVIew()
	{
	}
	
	
	void OnLevelFailReverse()
	{
	
	}


    /// <summary>
    /// Tween callback for the menu title: sets it to white with the given alpha, replacing any tint
    /// it had.
    /// </summary>
    void ChangeAlphaVal1(float Val)
    {
        title.color = new Color(1,1,1,Val);
    }

    /// <summary>
    /// Tween callback used by every page's fill tween, so titleBG must be assigned wherever a page
    /// tweens it, even though OnEnable tolerates null.
    /// </summary>
    void FillAmount(float Val)
    {
        titleBG.fillAmount = Val;
    }


    /// <summary>
    /// The title starts transparent at triple size; from 0.8 s it shrinks to 1 with a bounce over
    /// 0.5 s while fading in, and titleBG fills within 0.1 s at the same moment. The buttons then
    /// unfold only in x from 2 s to 2.8 s.
    /// </summary>
    public void OnMenuPageCall()
    {

		MenuManager._instance._currentPage=Pages.Menu;
		
        title.color = new Color(1, 1, 1, 0);
        title.enabled = true;
		title.transform.localScale = new Vector3(3, 3, 1);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "ChangeAlphaVal1", "time", 0.5f, "delay", 0.8f ,"easeType",iTween.EaseType.linear));
		
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "FillAmount", "time", 1f / 10, "delay", 0.8f, "easeType", iTween.EaseType.linear));

		
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 1, "y", 1, "delay", 0.8f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));


        for (int i = 0; i < buttons.Length; i++)
        {
            iTween.ScaleTo(buttons[i].gameObject, iTween.Hash("x", 1, "delay", 2.0f, "islocal", true, "time", 0.8, "easetype", iTween.EaseType.easeOutQuint));

        
        
        }
    }


    /// <summary>
    /// Buttons fold back to x 0 over 0.5 s and After fires at that same 0.5 s; the title is hidden
    /// at once by disabling its Image instead of being tweened.
    /// </summary>
    public void OnMenuPageReverse()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            iTween.ScaleTo(buttons[i].gameObject, iTween.Hash("x", 0, "delay", 0, "islocal", true, "time", 0.5, "easetype", iTween.EaseType.easeInBack));



        }

        title.enabled = false;
        Invoke("After", 0.5f);
    }

    /// <summary>
    /// Invoked by name from the reverse variants. Deactivation runs OnDisable, and a later
    /// re-enable runs OnEnable again to collapse the page for its next intro.
    /// </summary>
    void After()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Timeline shared with the level select, store and theme pages: buttons unfold from 0.5 s to
    /// 1.5 s, bar and title slide from local y 0 from 0.2 s to 1.2 s and pop to full size at 0.8 s,
    /// the fill runs from 1 s to 1.5 s, and the texts fade in from 1 s to 2 s.
    /// </summary>
    void OnSettingsPageCall()
    {

		MenuManager._instance._currentPage=Pages.Settings;
		
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));
	}
	
	
	/// <summary>
	/// Same outro timing as the coin page: everything is gone by 0.5 s, and After hides the page at
	/// 0.8 s.
	/// </summary>
	void OnSettingsPageReverse()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","ChangeAlphaVal","time",0.3));
		
		Invoke("After",0.8f);
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",0,"y",0,"delay",0.2f,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
	}

    /// <summary>
    /// Tween callback that changes only the alpha of each text and keeps its RGB.
    /// </summary>
    void ChangeAlphaVal(float val)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            Color c = texts[i].GetComponent<Text>().color;
            texts[i].GetComponent<Text>().color = new Color(c.r, c.g, c.b, val);
        }
    }
	
	
	/// <summary>
	/// Same timeline as OnSettingsPageCall, recorded as the level select page.
	/// </summary>
	void OnLevelSelPageCall()
	{

		MenuManager._instance._currentPage=Pages.LevlSelection;
		
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));
	}
	
	
	/// <summary>
	/// Same outro as the settings page.
	/// </summary>
	void OnLevelSelPageReverse()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","ChangeAlphaVal","time",0.3));
		
		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
		Invoke("After",0.8f);
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",0,"y",0,"delay",0.2f,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		}
	}
	
	
	
	
	/// <summary>
	/// Same timeline as OnSettingsPageCall, recorded as the store page.
	/// </summary>
	void OnStorePageCall()
	{

		MenuManager._instance._currentPage=Pages.Store;
		
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));

	}
	
	
	/// <summary>
	/// Same outro as the settings page.
	/// </summary>
	void OnStorePageReverse()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","ChangeAlphaVal","time",0.3));
		
		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
		Invoke("After",0.8f);
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",0,"y",0,"delay",0.2f,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		}
	}
	
	/// <summary>
	/// Unlike the other pages, this one places bar and title at local y 0 itself and tweens them to
	/// pos1 and pos2, so it depends on OnEnable having captured those values.
	/// </summary>
	void OnUpgradePageCall()
	{
		
		MenuManager._instance._currentPage=Pages.Upgrades;

        // Every fifth visit shows the upgrade popup, but only once at least three levels are
        // unlocked; until then the count keeps rising, and the first visit after the unlock shows it.
        UpgradePageCount++;
        if (UpgradePageCount >= 5 && StaticVariables.unlockedLevels>=3)
        {
            UpgaradePopUp.gameObject.SetActive(true);
            UpgradePageCount = 0;
        }
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",1,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",1f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.3f,"delay",1.5f,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		// x keeps the stored value, so only the vertical slide shows, starting at 0.8 s.
		downBar.transform.localPosition=new Vector2(pos1.x,0);
		title.transform.localPosition=new Vector2(pos2.x,0);
		
		iTween.MoveTo(downBar.gameObject,iTween.Hash("x",pos1.x,"y",pos1.y,"delay",0.8f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(title.gameObject,iTween.Hash("x",pos2.x,"y",pos2.y,"delay",0.8,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));
	}
	
	/// <summary>
	/// Bar and title shrink in 0.1 s while sliding to y 0 over 0.5 s. The texts are not faded here;
	/// OnDisable zeroes them when After runs at 0.25 s.
	/// </summary>
	void OnUpgradePageReverse()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.MoveTo(downBar.gameObject,iTween.Hash("y",0,"delay",0,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",0,"delay",0,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));

		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
		// Closes the popup in case OnUpgradePageCall opened it on this visit.
		UpgaradePopUp.gameObject.SetActive(false);

        Invoke("After", 0.25f);
	}
	
	/// <summary>
	/// Same timeline as OnSettingsPageCall, recorded as the theme page, after stepping the visit
	/// counter.
	/// </summary>
	void OnThemeSelctionCall()
	{
        UpgradePageCountUlAllL++;
        if (UpgradePageCountUlAllL == 5)
        {
            UpgradePageCountUlAllL = 0;
           
        }
		MenuManager._instance._currentPage=Pages.ThemeSelection;
		
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",1,"y",1,"delay",0.8f,"islocal",true,"time",1f/10,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","FillAmount","time",0.5f,"delay",1,"easeType",iTween.EaseType.linear));
		
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",1,"y",1,"delay",0.5f,"islocal",true,"time",1,"easetype",iTween.EaseType.easeOutQuint));
		}
		
		iTween.MoveFrom(downBar.gameObject,iTween.Hash("y",0,"delay",0.2,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveFrom(title.gameObject,iTween.Hash("y",0,"delay",0.2f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"onupdate","ChangeAlphaVal","time",1,"delay",1));

		downBar.transform.localPosition=Vector2.zero;
		title.transform.localPosition=Vector2.zero;
	}
	
	void TitleAlphaChange(float Val)
	{
	}
	
	
	/// <summary>
	/// Same outro as the settings page.
	/// </summary>
	void OnThemeSelctionBack()
	{
		iTween.ScaleTo(downBar.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0,"y",0,"delay",0,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));	
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","FillAmount","time",0.3,"easeType",iTween.EaseType.linear));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"onupdate","ChangeAlphaVal","time",0.3));
		
		bgBoard.GetComponent<Animator> ().SetTrigger ("Reverse");
		Invoke("After",0.8f);
		
		for(int i=0;i<buttons.Length;i++)
		{
		iTween.ScaleTo(buttons[i].gameObject,iTween.Hash("x",0,"y",0,"delay",0.2f,"islocal",true,"time",0.3,"easetype",iTween.EaseType.easeOutQuint));
		}
	}
	
	
}
