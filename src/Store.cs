/*
 * Store screen that finds its GUITexture elements by name, hides the buy button of each pack
 * already recorded as owned, and then fades the panels in one after another. On each frame, a left
 * mouse press is tested against the screen rectangles of the back, buy and social buttons. The
 * back button sets static flags so the Menu scene knows it came from here, then loads that scene.
 * A buy button only sets onTimeclick, and the social buttons have empty handlers. The static mee
 * exposes the running instance to other scripts.
 */
using System;
using UnityEngine;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Text;

public class Store : MonoBehaviour
{

	private GUITexture Optionsbg;
	private GUITexture storebg;
	private GUITexture Noads;	
	private GUITexture minipack;
	private GUITexture superpack;	
	private GUITexture boosterpack;	
	private GUITexture hugepack;	
	private GUITexture megapack;	
	private GUITexture ultrapack;	
	private GUITexture Propack;
	private GUITexture storeTitle;
	private GUITexture storeTitle1;
	private GUITexture BackBtn;
	private GUITexture Gplus;
	private GUITexture facebook;
	/// <summary>
	/// Set true by the back button; nothing in this class sets it back to false.
	/// </summary>
	public static bool fromStore = false;
	private GUITexture buyNoads;
	private GUITexture buyminiPack;
	private GUITexture buyboosterPack;
	private GUITexture buyproPack;
	private GUITexture buysuperPack;
	private GUITexture buymegaPack;
	private GUITexture buyultraPack;
	private GUITexture buyhugePack;
	/// <summary>
	/// Assigned to the running instance in Start; nothing here clears it.
	/// </summary>
	public static Store mee;

	public static bool Storebool=false;
	void Start ()
	{
		print("this is store");
		mee=this;
		Optionsbg=GUIUtils.FindAndFit("Optionsbg");
		Noads=GUIUtils.FindAndFit("Noads");
		minipack=GUIUtils.FindAndFit("minipack");
		superpack=GUIUtils.FindAndFit("superpack");
		boosterpack=GUIUtils.FindAndFit("boosterpack");
		hugepack=GUIUtils.FindAndFit("hugepack");
		megapack=GUIUtils.FindAndFit("megapack");
		ultrapack=GUIUtils.FindAndFit("ultrapack");
		storebg=GUIUtils.FindAndFit("storebg");
		Propack=GUIUtils.FindAndFit("Propack");
		storeTitle=GUIUtils.FindAndFit("storeTitle");
		storeTitle1=GUIUtils.FindAndFit("storeTitle1");
		BackBtn=GUIUtils.FindAndFit("BackBtn");
		Gplus=GUIUtils.FindAndFit("Gplus");
		facebook= GUIUtils.FindAndFit("facebook");

		buyNoads=GUIUtils.FindAndFit("pack1_buy");
		buyminiPack=GUIUtils.FindAndFit("pack2_buy");
		buyboosterPack=GUIUtils.FindAndFit("pack3_buy");
		buyproPack=GUIUtils.FindAndFit("pack4_buy");
		buysuperPack=GUIUtils.FindAndFit("pack5_buy");
		buymegaPack=GUIUtils.FindAndFit("pack6_buy");
		buyultraPack=GUIUtils.FindAndFit("pack7_buy");
		buyhugePack=GUIUtils.FindAndFit("pack8_buy");
		// This must run after the pack*_buy lookups above, because checkLocks dereferences those
		// fields.
		checkLocks();

		// The titles slide in over one second while the panels fade in with delays rising from 0.6
		// to 1.5 seconds, so the packs appear one by one; the social and back buttons follow at
		// 1.6.
		iTween.MoveTo(storeTitle.gameObject, iTween.Hash ("y", 0.88f, "time",1));
		iTween.MoveTo(storeTitle1.gameObject, iTween.Hash ("y", 0.0f, "time",1));
		iTween.MoveTo(Optionsbg.gameObject, iTween.Hash ("x", 0.07f, "time",1,"delay", 0.2f));
		iTween.FadeTo(Noads.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 0.6f));
		iTween.FadeTo(minipack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 0.8f));
		iTween.FadeTo(boosterpack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1f));
		iTween.FadeTo(Propack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1.1f));
		iTween.FadeTo(superpack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1.2f));
		iTween.FadeTo(megapack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1.3f));
		iTween.FadeTo(ultrapack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1.4f));
		iTween.FadeTo(hugepack.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 1.5f));
		
		iTween.FadeTo(Optionsbg.gameObject, iTween.Hash ("alpha", 1, "time",1,"delay", 0.3f));
		iTween.FadeTo(Gplus.gameObject,iTween.Hash("alpha",1,"time",1 ,"delay",1.6f));
		iTween.FadeTo(facebook.gameObject,iTween.Hash("alpha",1,"time",1 ,"delay",1.6f));
		
		iTween.FadeTo(BackBtn.gameObject,iTween.Hash("alpha",1,"time",1 ,"delay",1.6f));	
		// Disabling the component stops the texture from drawing, whatever the fade queued above
		// does.
		Gplus.enabled=false;
		var key ="YOUR_STORE_PUBLIC_KEY";
		onTimeclick = false;
		var skus = new string[] {
			"com.integer.highwaycops.noads",
			"com.integer.highwaycops.40kcash",
			"com.integer.highwaycops.80kcash",
			"com.integer.highwaycops.300kcash",
			"com.integer.highwaycops.650kcash",
		};
		onTimeclick = false;
		
	}
	/// <summary>
	/// Hides a pack's buy button only when its PlayerPrefs key holds exactly the string "true"; a
	/// missing key reads as an empty string, so those buttons stay visible. It covers the seven
	/// packs from mini to huge.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetString(gameEnum.miniPack)=="true")
		{
			buyminiPack.gameObject.SetActive(false);
			
		}if(PlayerPrefs.GetString(gameEnum.boosterPack)=="true")
		{			
			buyboosterPack.gameObject.SetActive(false);
			
		}if(PlayerPrefs.GetString(gameEnum.proPack)=="true")
		{			
			buyproPack.gameObject.SetActive(false);			
			
		}if(PlayerPrefs.GetString(gameEnum.superPack)=="true")
		{			
			buysuperPack.gameObject.SetActive(false);			
		}
		if(PlayerPrefs.GetString(gameEnum.megaPack)=="true")
		{
			buymegaPack.gameObject.SetActive(false);
			
		}if(PlayerPrefs.GetString(gameEnum.ultraPack)=="true")
		{
			buyultraPack.gameObject.SetActive(false);
			
		}if(PlayerPrefs.GetString(gameEnum.hugePack)=="true")
		{			
			buyhugePack.gameObject.SetActive(false);
			
		}
	}
	
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0)){
			loadonclick(Input.mousePosition);
		}
	}
	/// <summary>
	/// The position is in screen pixels with the origin at the bottom left, the same space
	/// GetScreenRect uses, so a direct Contains test works. The checks are separate ifs, so
	/// overlapping rectangles would each fire.
	/// </summary>
	public void loadonclick(Vector2 position){
		
		if(BackBtn.GetScreenRect().Contains(position)){
			// Set before the load so the Menu scene can tell it was entered from here: HighwayMenu
			// reads callstore. A static field keeps its value across scene loads.
			fromStore=true;
			HighwayMenu.callstore=true;
			Application.LoadLevel("Menu");
		}
		// Each buy button only sets onTimeclick; which pack was pressed is not recorded.
		if(buyNoads.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buyminiPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buyboosterPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buyproPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buysuperPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buymegaPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buyultraPack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		if(buyhugePack.GetScreenRect().Contains(position) ){
			onTimeclick=true;
		}
		
		if(facebook.GetScreenRect().Contains(position)){
		}
		if(Gplus.GetScreenRect().Contains(position)){
			
		}
	}
	/// <summary>
	/// Reset to false in Start and set by any buy-button hit.
	/// </summary>
	bool onTimeclick;
	bool mgamesclicked;
}
