///<summary>
///To Call interstitials : breifly
/// call this script In every scene.
/// Use writting below in Start function in this script.
/// "myScript.Call_Interistial(MyAdsManager.GameStates.Menu,DelayTime,Use 0 for Random Selection 1 For Full Screen BackToBack);"
/// MyAdsManager.GameStates.Menu means interstitialds are shown on Menu State. 
/// InGame for Gaming ,LC for LevelCompleted, LF For lose State
///
///DelayTime is the The Interstitial Is Is Called after this delay 
///of DelayTime is "2" It means it will called after 2 Seconds
///
///To Calls Interstial In Menu For eg. 
///When User returns from game to menu 
///or
///When User Comes to back from Game Modes Scene
///or
///When User Comes to back from Any Scene
///or
///When User Comes to back from Level Selection Screen
///etc...

/// </summary>
using UnityEngine;
public class InterstitalCalls : MonoBehaviour 
{
	public static InterstitalCalls _myScript;
	/// <summary>
	/// Found lazily with FindObjectOfType and cached. If several instances exist, whichever one is
	/// found first is used.
	/// </summary>
	public static InterstitalCalls myScript
	{
		get
		{
			if(_myScript == null)
			{
				_myScript = FindObjectOfType<InterstitalCalls>();
			}
			return _myScript;
		}
	}
	void Awake () 
	{
	
	}

	/// <summary>
	/// Requests the Menu-state interstitial with no delay and type 1. Skipped when no MyAdsManager
	/// is present in the scene.
	/// </summary>
	void Start () 
	{
		if(MyAdsManager.myScript)
		{
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.Menu, 0f, 1);
		}
	}
	void Update () 
	{
	
	}
	/// <summary>
	/// One call per game state, each with delay 0 and type 1. Each call has its own MyAdsManager
	/// check, so every call is skipped when no manager exists.
	/// </summary>
	void InterstialCallSyntax()
	{
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//Use 0 for Random Selection 1 For Full Screen BackToBack
		//0 or 1 are Interstial Type
		//Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then suppose two Interstitial are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.Menu, 0f, 1);
		}
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//Use 0 for Random Selection 1 For Full Screen BackToBack
		//0 or 1 are Interstial Type
		//Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then suppose two Interstitials are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.InGame, 0f, 1);
		}
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//----------Use 0 for Random Selection 1 For Full Screen BackToBack
		//0 or 1 are Interstial Type
		//Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then suppose two Interstitial are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LC, 0f, 1);
		}
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//----------Use 0 for Random Selection 1 For Full Screen BackToBack

		//0 or 1 are Interstial Type
		//Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then suppose two Interstitial are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0f, 1);
		}
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//----------Use 0 for Random Selection 1 For Full Screen BackToBack

		//0 or 1 are Interstial Type
		//Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then suppose two Interstitial are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LevelSelection, 0f, 1);
		}
		if(MyAdsManager.myScript)
		{
		//	MyAdsManager is main class Variable name is its referance except Menu Name of the State On which you want to Call interstitial
		//1f is delay after whcich interstitial should be called. If you are calling on 3f eg after 4 seconds it will be called;
		//User 0 for Random Selection 1 For Full Screen BackToBack

		//0 or 1 are Interstial Type
		//----------Ex. If Interstitial Type is 0 then suppose three Interstitials randomly called from matter or imad id vungle ,etc..
		//------else if interstitial Type is 1 then  two Interstitial are called full screen back to back;
		
			MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.Upgrade, 0f, 1);
		}
	}
}
