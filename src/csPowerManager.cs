/*
 * Tracks the player's powers: six pairs of active powers, one of which is current and marked by a
 * selector on the side panel, plus four passive powers. ResetPowers builds the pair list once,
 * binding each power to objects found by name under the side panel, then clears every power; it
 * rebuilds the passive list on every reset. GainPower shows a prompt for a block type, then grants
 * the passive or active power whose enum name matches. Name lookups depend on the list order set
 * in ResetPowers, so ResetPowers must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class csPowerManager : MonoBehaviour 
{
	public enum PassivePowerNames{None, CatFood, Skates, Slippers, Stealth};
	public enum ActivePowerNames{None, Jump, Shift, Push, Pull, Defuse, Dig, Wall, Trap, Spiral, Freezer, Heater, Cloner};
	public enum ActivePowerPairNames{None, Defuse, Dig, JumpCloner, PushPull, ShiftSpiral, Thermo};
	public static List<string> TravelPowerLetters = new List<string>()
    {
            "2","4","5","6","8","L",
    };
	public static List<ActivePowerPair> ActivePowerPairsList;
	public static List<PassivePower> PassivePowersList;
	public static GameObject ActivePowerPairSelector;
	/// <summary>
	/// Holds the list position of currentPowerPair. ChangeCurrentPowerPair keeps the two in step.
	/// </summary>
	public static int currentPowerPairIndex = 0;
	public static ActivePowerPair currentPowerPair;
	
	public static void Initialise()
	{
		ActivePowerPairSelector = csPanel_SideGame._.transform.Find("ActivePowerPairSelector").gameObject;
	}
	public static void ResetPowers()
	{
		Debug.Log("Reset Powers.");
		if(ActivePowerPairSelector == null)
		{
			Initialise();
		}
		// Each pair receives its list position, which GainActivePower uses to make that pair
		// current.
		int index = 0;
		// Pairs and their button bindings are created only on the first reset; later resets only
		// clear them.
		if(ActivePowerPairsList == null)
		{
			ActivePowerPairsList = new List<ActivePowerPair>()
		    {
		    	new ActivePowerPair(ActivePowerPairNames.Defuse, ActivePowerNames.Defuse, ActivePowerNames.Trap, index++),
		    	new ActivePowerPair(ActivePowerPairNames.Dig, ActivePowerNames.Dig, ActivePowerNames.Wall, index++),
		    	new ActivePowerPair(ActivePowerPairNames.JumpCloner, ActivePowerNames.Jump, ActivePowerNames.Cloner, index++),
		    	new ActivePowerPair(ActivePowerPairNames.PushPull, ActivePowerNames.Push, ActivePowerNames.Pull, index++),
		    	new ActivePowerPair(ActivePowerPairNames.ShiftSpiral, ActivePowerNames.Shift, ActivePowerNames.Spiral, index++),
		    	new ActivePowerPair(ActivePowerPairNames.Thermo, ActivePowerNames.Freezer, ActivePowerNames.Heater, index++),
		    };
			// assign buttons and backings
			foreach(ActivePowerPair app in ActivePowerPairsList)
			{
				// Each power needs a child named ButtonPower_<name> with Backing and Power
				// children. GetPowerButton returns null when the button is absent, and the Find
				// calls below need it.
				app.aAction.go = GetPowerButton(app.aAction.name.ToString());
				app.bAction.go = GetPowerButton(app.bAction.name.ToString());
				app.aAction.goBacking = app.aAction.go.transform.Find("Backing").gameObject;
				app.bAction.goBacking = app.bAction.go.transform.Find("Backing").gameObject;
				app.aAction.goImage = app.aAction.go.transform.Find("Power").gameObject;
				app.bAction.goImage = app.bAction.go.transform.Find("Power").gameObject;
			}
		}
		foreach(ActivePowerPair app in ActivePowerPairsList)
		{
			app.aAction.LosePower();
			app.bAction.LosePower();
		}
		// Clears any type stored on the cloner power.
		GetActivePowerFromName(ActivePowerNames.Cloner).cloneType = csStatics.blockTypeNames.None;
		// The selector stays hidden until ChangeCurrentPowerPair shows it.
		ActivePowerPairSelector.SetActive(false);
		currentPowerPair = ActivePowerPairsList[0];
		currentPowerPairIndex = 0;

		// passives
		PassivePowersList = new List<PassivePower>()
	    {
	    	new PassivePower(PassivePowerNames.CatFood),
	    	new PassivePower(PassivePowerNames.Slippers),
	   		new PassivePower(PassivePowerNames.Skates),
	    	new PassivePower(PassivePowerNames.Stealth),
	    };
		foreach(PassivePower pp in PassivePowersList)
		{
			pp.go = GetPowerButton(pp.name.ToString());
			pp.goBacking = pp.go.transform.Find("Backing").gameObject;
			pp.goImage = pp.go.transform.Find("Power").gameObject;
			pp.LosePower();
		}
	}
	static GameObject GetPowerButton(string powerName)
	{
		Transform trans = csPanel_SideGame._.transform.Find("ButtonPower_" + powerName);
		if(trans != null)
			return trans.gameObject;
		Debug.Log("Can't find button " + powerName);
		return null;
	}
	
	/// <summary>
	/// Steps from the current index by dir, kept in 0..Count-1 by constrainWrap, and checks at most
	/// Count pairs. It makes the first available pair current. If none is available, nothing
	/// changes.
	/// </summary>
	public static void CycleCurrentPowerPair(int dir)
	{
		int newi = currentPowerPairIndex;
		for(int i=0; i<ActivePowerPairsList.Count; i++)
		{
			newi = csHelpers.constrainWrap(newi + dir, 0, ActivePowerPairsList.Count - 1);
			if(ActivePowerPairsList[newi].available)
			{
				ChangeCurrentPowerPair(newi);
				break;
			}
		}
	}
	
	/// <summary>
	/// currentPowerPair must be assigned before SetCurrent, because SetCurrent reads the static
	/// field rather than its own instance.
	/// </summary>
	public static void ChangeCurrentPowerPair(int powerPairIndex)
	{
		ActivePowerPairSelector.SetActive(true);
		currentPowerPair = ActivePowerPairsList[powerPairIndex];
		currentPowerPair.SetCurrent();
		currentPowerPairIndex = powerPairIndex;
	}
	
	/// <summary>
	/// Hard-coded to the order of ActivePowerPairsList; for example, Cloner is the b power of pair
	/// 2. None returns null.
	/// </summary>
	public static ActivePower GetActivePowerFromName(ActivePowerNames powerName)
	{
		switch(powerName)
		{
			case ActivePowerNames.Defuse:{return ActivePowerPairsList[0].aAction;}
			case ActivePowerNames.Trap:{return ActivePowerPairsList[0].bAction;}
			case ActivePowerNames.Dig:{return ActivePowerPairsList[1].aAction;}
			case ActivePowerNames.Wall:{return ActivePowerPairsList[1].bAction;}
			case ActivePowerNames.Jump:{return ActivePowerPairsList[2].aAction;}
			case ActivePowerNames.Cloner:{return ActivePowerPairsList[2].bAction;}
			case ActivePowerNames.Push:{return ActivePowerPairsList[3].aAction;}
			case ActivePowerNames.Pull:{return ActivePowerPairsList[3].bAction;}
			case ActivePowerNames.Shift:{return ActivePowerPairsList[4].aAction;}
			case ActivePowerNames.Spiral:{return ActivePowerPairsList[4].bAction;}
			case ActivePowerNames.Freezer:{return ActivePowerPairsList[5].aAction;}
			case ActivePowerNames.Heater:{return ActivePowerPairsList[5].bAction;}
			default :
			{
				return null;
			}
		}
	}
	/// <summary>
	/// First shows the prompt for the block type; types without a case show none. "All" then grants
	/// every power. Otherwise the name is parsed as a passive power, then as an active one. A name
	/// missing from an enum throws, which is caught and leaves None. So Skates grants only the
	/// passive power. An error is logged when neither parse gives a power.
	/// </summary>
	public static void GainPower(csStatics.blockTypeNames blockTypeName)
	{
		switch(blockTypeName)
		{
			case csStatics.blockTypeNames.All:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerAll);break;}
			case csStatics.blockTypeNames.CatFood:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerCatFood);break;}
			case csStatics.blockTypeNames.Cloner:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerCloner);break;}
			case csStatics.blockTypeNames.Defuse:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerDefuse);break;}
			case csStatics.blockTypeNames.Dig:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerDig);break;}
			case csStatics.blockTypeNames.Freezer:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerFreezer);break;}
			case csStatics.blockTypeNames.Heater:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerHeater);break;}
			case csStatics.blockTypeNames.Jump:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerJump);break;}
			case csStatics.blockTypeNames.Pull:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerPull);break;}
			case csStatics.blockTypeNames.Push:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerPush);break;}
			case csStatics.blockTypeNames.Shift:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerShift);break;}
			case csStatics.blockTypeNames.Skates:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerSkates);break;}
			case csStatics.blockTypeNames.Slippers:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerSlippers);break;}
			case csStatics.blockTypeNames.Spiral:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerSpiral);break;}
			case csStatics.blockTypeNames.Stealth:{csPanelManager._.ShowPrompt(csDialogs.promptNames.GetPowerStealth);break;}
		}
		switch(blockTypeName.ToString())
		{
			case "All":
			{
				foreach(ActivePowerPair app in ActivePowerPairsList)
				{
					app.aAction.GainPower();
					app.bAction.GainPower();
				}
				foreach(PassivePower pp in PassivePowersList)
				{
					pp.GainPower();
				}
				return;
			}
		}
		PassivePowerNames ppName = PassivePowerNames.None;
		try
		{
			ppName = (PassivePowerNames)System.Enum.Parse(typeof(PassivePowerNames), blockTypeName.ToString());
			GainPassivePower(ppName);
		}
		catch (System.Exception)
		{}
		ActivePowerNames apName = ActivePowerNames.None;
		try
		{
			apName = (ActivePowerNames)System.Enum.Parse(typeof(ActivePowerNames), blockTypeName.ToString());
			GainActivePower(apName);
		}
		catch (System.Exception)
		{}
		if(apName == ActivePowerNames.None && ppName == PassivePowerNames.None)
		{
			Debug.LogError("Unknown power: " + blockTypeName.ToString());
		}
	}
	/// <summary>
	/// An owned power only logs, but its pair still becomes current. Once more than one pair holds
	/// a power, the two-powers prompt appears. For example, owning Jump and then gaining Push gives
	/// a count of 2.
	/// </summary>
	public static void GainActivePower(ActivePowerNames power)
	{
		ActivePower ap = GetActivePowerFromName(power);
		if(ap.available)
		{
			Debug.Log("Already have " + power.ToString());
		}
		else
		{
			ap.GainPower();
			csSounds.PlaySound(csSounds.SoundNames.GotNewPower);
		}
		ChangeCurrentPowerPair(ap.parentPair.index);
		int ownedPairCount = ActivePowerPairsList.Count(pair => pair.aAction.available || pair.bAction.available);
		if(ownedPairCount > 1)
		{
			csPanelManager._.ShowPrompt(csDialogs.promptNames.TwoPowers);
		}
	}
	/// <summary>
	/// Indices follow the list order built in ResetPowers: CatFood, Slippers, Skates, Stealth. Here
	/// Slippers comes before Skates, unlike the enum.
	/// </summary>
	public static PassivePower GetPassivePowerFromName(PassivePowerNames name)
	{
		switch(name)
		{
			case PassivePowerNames.CatFood:{return PassivePowersList[0];}
			case PassivePowerNames.Slippers:{return PassivePowersList[1];}
			case PassivePowerNames.Skates:{return PassivePowersList[2];}
			case PassivePowerNames.Stealth:{return PassivePowersList[3];}
			default :{return null;}
		}
	}
	/// <summary>
	/// Gaining a passive power already owned does nothing and plays no sound.
	/// </summary>
	public static void GainPassivePower(PassivePowerNames powerName)
	{
		PassivePower pp = GetPassivePowerFromName(powerName);
		if(!pp.available)
		{
			pp.GainPower();
			csSounds.PlaySound(csSounds.SoundNames.GotNewPower);
		}
	}
	public static bool HasPassivePower(PassivePowerNames ppName)
	{
		return GetPassivePowerFromName(ppName).available;
	}
	public static bool HasActivePower(ActivePowerNames apName)
	{
		return GetActivePowerFromName(apName).available;
	}
	public static void LosePassivePower(PassivePowerNames ppName)
	{
		GetPassivePowerFromName(ppName).LosePower();
	}
	public static void LoseActivePower(ActivePowerNames apName)
	{
		GetActivePowerFromName(apName).LosePower();
	}
}
/// <summary>
/// Groups two active powers, each holding a reference back to this pair. index is the pair's
/// position in ActivePowerPairsList.
/// </summary>
public class ActivePowerPair
{
	public csPowerManager.ActivePowerPairNames name;
	public bool available;
	public ActivePower aAction;
	public ActivePower bAction;
	public int index;
	public ActivePowerPair(csPowerManager.ActivePowerPairNames pairName, csPowerManager.ActivePowerNames aName, csPowerManager.ActivePowerNames bName, int index)
	{
		this.name = pairName;
		this.aAction = new ActivePower(this, aName);
		this.bAction = new ActivePower(this, bName);
		this.index = index;
	}
	/// <summary>
	/// Moves the selector to the y of the current pair's a button and keeps its x and z.
	/// </summary>
	public void SetCurrent()
	{
		Vector3 pos = csPowerManager.ActivePowerPairSelector.transform.localPosition;
		pos.y = csPowerManager.currentPowerPair.aAction.go.transform.localPosition.y;
		csPowerManager.ActivePowerPairSelector.transform.localPosition = pos;
	}
}
