/*
 * Supplies the game's player-facing text: a randomly chosen line for each way a run can end, for
 * the pause screen and for a level win, plus a table of hint prompts keyed by an enum. The random
 * picks all go through csHelpers.GetRandFromAr, with the candidate list rebuilt on every call. The
 * prompts sit in one static dictionary that is filled lazily by the first GetPrompt or WipePrompt
 * call, or by an explicit loadPromptMessages call. WipePrompt deletes an entry as it reads it, so
 * that prompt stays gone for both lookups until the table is loaded again.
 */
using System.Collections.Generic;
using UnityEngine;

public class csDialogs : MonoBehaviour {

	/// <summary>
	/// Shared prompt table, null until the first load. loadPromptMessages replaces it with a new
	/// dictionary rather than topping it up, so a reload also brings back every entry that
	/// WipePrompt has removed.
	/// </summary>
	public static Dictionary<promptNames,string> prompts;
	
	private void Start() {
		
	}

	/// <summary>
	/// Maps an end-of-run cause to one line of text. Most cases build a list of candidate lines and
	/// hand the choice to csHelpers.GetRandFromAr, so the same cause can show different text on
	/// different runs. LostGoldCat is the one case with a fixed string.
	/// </summary>
	public static string GetDeathMessage(csGirl.CauseOfLiveOver cause) {
		// This empty string is the result for any cause that no case below matches, so callers get
		// "" rather than null.
		string deathMessage="";
		switch(cause) {
			case csGirl.CauseOfLiveOver.Eaten:
				// Each case builds its own list on every call, so nothing is cached between calls.
				// To widen the pool for a cause, add another entry to that case's list before its
				// GetRandFromAr call.
				List<string> messages=new List<string>();				
				messages.Add("A Bear ate you!\r\nVery annoying.");
				messages.Add("Please don't feed the bears. \r\nIt just encourages them.");
				messages.Add("In real life bears eat people as well.\r\nBut not often.");
				messages.Add("Well, that's you dead.\r\nStill, you can get revenge by giving him gas.");
				// The chosen line is whatever GetRandFromAr returns from the four bear lines; how
				// it picks is decided there.
				deathMessage=csHelpers.GetRandFromAr(messages);
				break;
			case csGirl.CauseOfLiveOver.Spidered:
				List<string> messages2=new List<string>();				
				messages2.Add("Spider Death!");
				messages2.Add("Always wanted to wear silk?\r\nNow you can, ie a cocoon. (But then you get eaten).");
				messages2.Add("Spiders inject their prey with a paralysing venom which liquifies the internal organs. Fact.");
				messages2.Add("If you leave a thousand spiders in a room for a week, you'll return to find one big, cannibal spider.");
				messages2.Add("Arachnophobia is best explained by the fact that spiders have been killing our ancestors for millions of years.");
				messages2.Add("There are two ways out of a spiders grasp.\r\n1) Die.\r\n2) Sorry, I meant one way.");
				messages2.Add("Why don't spiders in 'Maze Of Bears' go hungry?\r\nBecause of all the bugs!\r\n(joke)");
				deathMessage=csHelpers.GetRandFromAr(messages2);
				break;
			// The last trap line ends in a trailing line break, which adds an empty line under the
			// text wherever the string is shown as it is.
			case csGirl.CauseOfLiveOver.Trapped:
				List<string> messages3=new List<string>();				
				messages3.Add("You stepped in something bad. \r\n(A bear trap!)");
				messages3.Add("Poorly ankle. \r\n (Abandon dreams of Ballet career.)");
				messages3.Add("It's OK, it wasn't a real trap.\r\nNo, wait, sorry, it was.");
				messages3.Add("On the plus side you'll only have to buy half as many socks.");
				messages3.Add("There is no such word as 'survivy'.\r\nBut if there was, it wouldn't be defined by you jumping in bear-traps like a loon.");
				messages3.Add("Would it be patronising to suggest not stepping in the bear-traps?\r\nIt probably would, wouldn't it.\r\n");

				deathMessage=csHelpers.GetRandFromAr(messages3);
				break;	
			// Fell has seven candidates, the largest pool of any cause in this switch.
			case csGirl.CauseOfLiveOver.Fell:
				List<string> messages4=new List<string>();				
				messages4.Add("You fell down a big hole!");
				messages4.Add("Erm... are you OK down there? \r\nDo you want me to send for help?");
				messages4.Add("Some things survive falls from great heights.\r\n(Not people though).");
				messages4.Add("Try to bend your knees before you hit the bottom.\r\nMight reduce the impact.\r\nA bit...");
				messages4.Add("You know when Alice falls down that hole into Wonderland?\r\nWell in real life she would have snapped her ankles. Silly girl.");
				messages4.Add("Force = Mass times Acceleration.\r\nBut knowing this won't help when you hit the floor.\r\nUnless you can quickly lose some weight?");
				messages4.Add("Feel free to reflect on the transient nature of existence. But be quick, you hit the ground in like, half a sec... Oops. Too late.");

				deathMessage=csHelpers.GetRandFromAr(messages4);
				break;	
			case csGirl.CauseOfLiveOver.Burned:
				List<string> messages5=new List<string>();
				messages5.Add("You got hot!");
				messages5.Add("That's a nice impression of some coal you are doing there.\r\n");
				messages5.Add("Ouch! That looked bad. \r\nHold on, I've got some burn cream somewhere...");
				messages5.Add("I'll tell you one thing not made of asbestos...\r\nThat's right. You.");
				messages5.Add("If you wouldn't mind turning over every 20 minutes.\r\nThen you'll be evenly cooked.");
				deathMessage=csHelpers.GetRandFromAr(messages5);
				break;				
			case csGirl.CauseOfLiveOver.Exploded:
				List<string> messages6=new List<string>();
				messages6.Add("You were blown up! \r\n(Try and avoid that).");
				messages6.Add("Quick! Fetch a doctor!\r\nNo, wait, fetch a dustpan.");
				messages6.Add("You do realise somebody is going to have to clean you off that floor, don't you.");
				messages6.Add("At least it was quick. Your death, I mean. You didn't suffer...");
				deathMessage=csHelpers.GetRandFromAr(messages6);
				break;
			case csGirl.CauseOfLiveOver.Gored:
				List<string> messages7=new List<string>();
				messages7.Add("A bull put holes in you.\r\nSad really.");
				messages7.Add("Death by Bull. It could be worse. \r\nWell, no, probably not.");
				messages7.Add("Professional bull fighters do this thing, where they like, move out the way.\r\nJust a suggestion.");
				messages7.Add("You were gored!\r\nGored I tell you!");
				messages7.Add("Trust me, the horns of a dilemma, are the second worst type of horns to be caught between.");
				deathMessage=csHelpers.GetRandFromAr(messages7);
				break;
			// Despite the enum name, every line for Shot refers to lasers, so the text has to stay
			// in step with whatever sets this cause.
			case csGirl.CauseOfLiveOver.Shot:		
				List<string> messages8=new List<string>();
				messages8.Add("You got lasered!");
				messages8.Add("I don't think that hole in your tum is supposed to be there.");
				messages8.Add("Did I remind you to bring your laser proof vest?\r\nNo? Oh. Nevermind.");
				messages8.Add("Don't step into the light!\r\n(That was a film reference).\r\nBut yeah, don't step into lasers, generally.");
				deathMessage=csHelpers.GetRandFromAr(messages8);
				break;
			case csGirl.CauseOfLiveOver.Wolfed:
				List<string> messages9=new List<string>();
				messages9.Add("A wolf ate you a bit. Sorry.\r\nIt just turns out that way sometimes.");
				messages9.Add("My what big teeth you've got.\r\nYes. I am an apex predator, they come in handy.");
				messages9.Add("The collective noun for wolves is:\r\nAaaaaaaargh! Run you idiot!");
				messages9.Add("Wolves are scariest when they do that sneery thing with their lips.\r\nIt's not enough that they eat you but they also hold you in contempt.");
				deathMessage=csHelpers.GetRandFromAr(messages9);
				break;
			// Quitting goes through the same method as the deaths, so the end-of-run screen can
			// show text for a voluntary exit without a separate path.
			case csGirl.CauseOfLiveOver.Quit:
				List<string> messages10=new List<string>();
				messages10.Add("Cheers for playing. \r\nYou've probably got other things to do.");
				messages10.Add("Fine. No problem. I'm sure you are busy.");
				deathMessage=csHelpers.GetRandFromAr(messages10);
				break;
			// The player did not die here, so instead of a random pick this case returns one fixed
			// line telling them to try again.
			case csGirl.CauseOfLiveOver.LostGoldCat:
				deathMessage="Well you didn't die, but you lost some things along the way. \r\nTry again.";
				break;
				
		}
			
		
		return deathMessage;
	}

	/// <summary>
	/// Picks one of nine pause-menu lines. The list is rebuilt on each call, so repeated pauses can
	/// land on different text, but nothing here stops the same line from coming up twice in a row.
	/// </summary>
	public static string GetPauseText() {
		List<string> ps=new List<string>();
		ps.Add("You take your time. Don't let me rush you.");
		ps.Add("No rush.");
		ps.Add("Give your fingers the occasional stretch. RSI is a serious issue. #FirstWorldProblems");
		ps.Add("Did you like the way I wrote 'Paws' instead of 'Pause'? I did try to resist. Honest.");
		ps.Add("This is the pause menu.\r\nIf you are reading this, it means you've stopped playing.\r\nIf you are not reading this, then this isn't the pause menu, and this conversation never happened.");
		ps.Add("Don't forget the outside world.\r\nIt is, ultimately, more interactive, has better graphics and is social-enabled. (But you only get one life!)");
		ps.Add("Take a breather, all those Bears can be quite stressful.");
		ps.Add("There's no time limit here, so, you know, chill...");
		ps.Add("Time is a river. Pause buttons are like, anchors.");
		
		// The pick is left to GetRandFromAr, as with the death messages.
		return csHelpers.GetRandFromAr(ps);
	}
		
	/// <summary>
	/// Picks one of 48 level-complete lines through GetRandFromAr. Because the pool is much larger
	/// than the other lists, a given line comes up less often.
	/// </summary>
	public static string GetWinText() {
		List<string> ps=new List<string>();
		ps.Add("Congratulations. No, I mean that.");
		ps.Add("Well done, etc...");
		ps.Add("That was good work, you should be proud-ish.");
		ps.Add("Oh my, that was superlative. I think that's the word.");
		ps.Add("Good stuff mate. I mean it.");
		ps.Add("Nicey Nicey!");
		ps.Add("After careful consideration, maybe you don't completely suck...");
		ps.Add("I got to hand it to you... \r\nthat demonstrated competence.");
		ps.Add("Not wishing to praise with faint damning, \r\nbut that was adequate.");
		ps.Add("You shouldn't feel bad about your performance. \r\nI mean, in life too, generally.");
		ps.Add("Well that proves that perserverance is the mother of all something.");
		ps.Add("What is brainy and smells? \r\nYou! You is brainy!");
		ps.Add("If being smart was an art, you'd be Picasso!");
		ps.Add("Yeah, that was an easy level though...");
		ps.Add("Don't get cocky, kid.");
		ps.Add("Well aren't you the queen of the bleeding obvious.");
		ps.Add("Formal congratulations are in the post.");	
		ps.Add("Jeesh, you gone told that level where to get off.");
		ps.Add("The almighty bear-maze-solver is you, it is!");
		ps.Add("Good stuff. I'm not lying.");
		ps.Add("Wow. That was definitely above sub-par. \r\nPar if you will.");
		ps.Add("In you, there is borderline competence. \r\nThere is...");
		ps.Add("I'm not going to be snarky, \r\nyou did fine my dear.");
		ps.Add("Compliments to your brain. \r\nIt didn't let you down.");
		ps.Add("All those people who say you 'aint nothing special, \r\nshow them this.");
		ps.Add("Kicking names and taking bubblegum...");
		ps.Add("Don't let anybody tell you you suck. \r\nYou hereby formally do not suck.");
		ps.Add("A fine accomplishment. \r\nIndeed fine I say.");
		ps.Add("Yeah... most people struggle a bit with that one.");
		ps.Add("Wow. I mean, like, wow. \r\nYou did not screw that up.");
		ps.Add("Your competance continues to exceed my admittedly moderate expectations.");
		ps.Add("Nice.");
		ps.Add("If these are too easy for you just say. \r\nI don't want to patronise you.");
		ps.Add("Future generations shall comment upon thine accomplishments, maybe.");
		ps.Add("Non sucky.");
		ps.Add("A gold star is definitely owed to you. \r\nIf I had one on me, it would be yours.");
		ps.Add("Your parents would be proud. \r\nI mean, hypothetically...");
		ps.Add("I know you aren't just doing this for the compliments, \r\nbut here's another anyway...");
		ps.Add("I knew you'd do that. Eventually.");		
		ps.Add("I'm running low on praise to give. \r\nI should have bought some peanuts.");
		ps.Add("Record footage of that. \r\nStick it on your dating profile.");
		ps.Add("All those who doubted you can go jump in a bear trap.");
		ps.Add("Am in awe. Awe I tell you.");
		ps.Add("That was so good. \r\nI just want to hug you right now.");
		ps.Add("Meh.");
		ps.Add("Kudos to you. \r\nDouble-kudos if that's applicable.");
		ps.Add("Good.");
		ps.Add("Your performance has exceeded your reputation.");
		
		
		
		
		// The whole list is rebuilt before each pick, so adding a line means adding another Add
		// call above this return.
		return csHelpers.GetRandFromAr(ps);
	}

	/// <summary>
	/// Keys of the prompt table. Every value except None gets an entry in loadPromptMessages. A
	/// value added here without a matching Add there will come back as null from GetPrompt and
	/// WipePrompt.
	/// </summary>
	public enum promptNames {
		None, PushedObjectWall, PushedObjectWood, PushedObjectFixed, CatInWater, SlippersInWater, StealthInWater, TwoPowers, GetCat, GetGold, GetPowerDefuse, GetPowerDig, GetPowerFreezer, GetPowerJump, GetPowerCloner, GetPowerPush, GetPowerPull, GetPowerStealth, GetPowerShift, GetPowerSpiral, GetPowerSkates, GetPowerCatFood, GetPowerHeater, GetPowerSlippers, GetPowerAll, HitTree, NoGoldButLostOne, NoCatsButLostOne, PrematureRandomPlay, DeadCat, DeadGold, DeadCatOnRandom, DeadGoldOnRandom
	}	
	
	/// <summary>
	/// Fills a local dictionary and only assigns it to prompts at the end, so prompts never points
	/// to a half-built table. Dictionary.Add throws on a duplicate key, so listing the same enum
	/// value twice makes the load fail and leaves prompts as it was.
	/// </summary>
	public static void loadPromptMessages() {		
		Dictionary<promptNames,string> promptstemp=new Dictionary<promptNames, string>();
		
		promptstemp.Add(promptNames.CatInWater,"Cats are not big fans of water. You'll have to catch that one again.");
		promptstemp.Add(promptNames.SlippersInWater,"Your slippers are all soggy now. Blummin' useless!");
		promptstemp.Add(promptNames.StealthInWater,"Invisibility and Water do not mix.");
		
		// Cat and gold pickup prompts are kept separate from the power prompts below, which all
		// follow a "Power: name" heading and then describe the controls.
		promptstemp.Add(promptNames.GetCat,"Well done, you've rescued a cat! Shame it doesn't appreciate you for it though.");
		promptstemp.Add(promptNames.GetGold,"Well done, you've rescued a big chunk of gold!");
		
		// The key letters named in these power texts are only words in the strings. Changing the
		// game's controls means editing this text by hand.
		promptstemp.Add(promptNames.GetPowerDefuse,"Power: Defuse\r\nPress 'Z' when near a bear trap to render it harmless.\r\nYou can then collect it.\r\nHold 'X' and an arrow key to place the trap.");
		promptstemp.Add(promptNames.GetPowerDig,"Power: Dig\r\nPress 'Z' to dig downwards, leaving a hole in the floor.\r\nDigging while standing on stone lets you collect stone blocks.\r\nPlace stone blocks using 'X'.");
		promptstemp.Add(promptNames.GetPowerFreezer,"Power: Freezer\r\nPress 'Z' to chill! Animals stop, fires extinguish, and water turns solid.");
		promptstemp.Add(promptNames.GetPowerJump,"Power: Jump\r\nHold down 'Z' and run into walls.\r\nI promise you won't bang your head.\r\nTeleport through solid matter.");
		promptstemp.Add(promptNames.GetPowerCloner,"Power: Cloner\r\nHold down 'X' then press arrow key to select a neighbouring block. Then go elsewhere and hold 'X' with an arrow key to place a copy.\r\nPressing 'X' by itself cancels your clone block. You can't clone onto metal, voids or animals.");
		promptstemp.Add(promptNames.GetPowerPush,"Power: Push\r\nHold down 'Z' and push an object.\r\nStone and Wood blocks will move if they can.\r\nSome objects such as mirrors also move.");
		promptstemp.Add(promptNames.GetPowerPull,"Power: Pull\r\nHold down 'X' and press the arrow key in the direction of an object you would like to pull.\r\nIt will turn see-through and then follow you until you release 'X'.\r\nYou can push things this way too.");
		promptstemp.Add(promptNames.GetPowerStealth,"Power: Stealth\r\nNothing can see you now!\r\nBears can't pursue, Cats can't flee.\r\nAnd you can't use mirrors to check your hair! Curses...");
		promptstemp.Add(promptNames.GetPowerShift,"Power: Shift\r\nCongratulations: You have major tele-kinetic powers!\r\nHold 'Z' and press an arrow key.\r\nAll movable objects in that row or column will move.");
		promptstemp.Add(promptNames.GetPowerSpiral,"Power: Spiral\r\nMore tele-kinetic powers!\r\nPress 'X' to create a spinny-vortex thing.");
		promptstemp.Add(promptNames.GetPowerSkates,"Power: Skates\r\nYou know when you are skidding on ice, and would like to change direction...\r\nWell now you can!");
		promptstemp.Add(promptNames.GetPowerCatFood,"Power: Cat Food\r\nLook at those cats come to you now!\r\nNow they want your attention don't they.");
		promptstemp.Add(promptNames.GetPowerHeater,"Power: Heater\r\nMake the world warmer, melt the ice, burn animals! (Doesn't hurt cats you are carrying).\r\nMight want to find water soon after though.");
		promptstemp.Add(promptNames.GetPowerSlippers,"Power: Slippers\r\nWith these slippers, nobody can hear you! Mines and traps won't spring, crumbly things won't crumble. (But avoid water).");
		promptstemp.Add(promptNames.GetPowerAll,"Power: All\r\nErm, yeah... Pretty much do what you want now. You have ALL powers!");
		
		
		promptstemp.Add(promptNames.HitTree,"Cats hide in trees until all the aggressive wildlife has gone.");
		
		// The plain Dead prompts tell the player to restart, while the OnRandom variants forgive
		// the loss. The caller has to choose which key to use depending on whether the level was
		// randomly generated.
		promptstemp.Add(promptNames.DeadCat,"Failure to protect mission critical resources.\r\n(Tiddles Died!)\r\nRestarting might be wise.");
		promptstemp.Add(promptNames.DeadGold,"You lost your money!\r\nYou might have to try this level again.");
		promptstemp.Add(promptNames.DeadCatOnRandom,"Dead Cat Warning!\r\nBut this is a randomly generated level, so I'll forgive you.");
		promptstemp.Add(promptNames.DeadGoldOnRandom,"You lost your money!\r\nBut this is a randomly generated level, so I'll forgive you.");
		
		// TwoPowers explains switching between active powers with Q and A. As with the power
		// texts, those letters are only text here.
		promptstemp.Add(promptNames.TwoPowers,"You have more than one Power which can be active at a time.\r\nUse Q & A to switch up and down between these.");		
		// The three PushedObject prompts split by block kind: stone and wood can be moved once a
		// power is held, metal never can.
		promptstemp.Add(promptNames.PushedObjectWall,"You've just walked into a Stone Wall.\r\nYou'll need an appropriate Power if you want to push, pull, shift or jump this block.");
		promptstemp.Add(promptNames.PushedObjectWood,"You've just walked into a Wooden Crate.\r\nIf you want to push, pull, shift or jump this block, then you have to get a Power first.");
		promptstemp.Add(promptNames.PushedObjectFixed,"These walls are metal. Nothing will move them.");
		
		promptstemp.Add(promptNames.NoGoldButLostOne,"You lost a gold earlier, sorry.\r\nYou'll have to restart.");
		promptstemp.Add(promptNames.NoCatsButLostOne,"You lost a cat earlier, sorry.\r\nYou'll have to restart.");
		promptstemp.Add(promptNames.PrematureRandomPlay,"The randomly generated boards might be a bit tricky if you haven't played through the first 30 levels or so.");
		
		// Publishing the finished table in a single assignment is also what restores any entries
		// that WipePrompt removed earlier.
		prompts=promptstemp;		
		
	}
	
	/// <summary>
	/// Read-only lookup. It loads the table first if needed and leaves the entry in place, so the
	/// same prompt can be fetched any number of times until WipePrompt removes it.
	/// </summary>
	public static string GetPrompt(promptNames pn) {
		// Lazy load, so callers never have to call loadPromptMessages before the first lookup.
		if(prompts==null) {
			loadPromptMessages();
		}
		
		string prompt="";
		// TryGetValue sets its out argument to the default value when the key is missing, so the
		// "" above never survives a miss. For example, GetPrompt(promptNames.None) returns null,
		// and so does any prompt already wiped. Callers have to handle null.
		prompts.TryGetValue(pn,out prompt);
		return prompt;
	}

	/// <summary>
	/// Returns a prompt and removes it from the table in the same call, so a hint can be shown once
	/// per load. For example, the first WipePrompt(promptNames.GetCat) returns the cat text, and
	/// any later WipePrompt or GetPrompt for GetCat returns null until loadPromptMessages runs
	/// again.
	/// </summary>
	public static string WipePrompt(promptNames pn) {
		// Same lazy load as GetPrompt, so a first call can come through either method.
		if(prompts==null) {
			loadPromptMessages();
		}

		string prompt="";
		
		// Remove only runs when the key was found. On a miss nothing changes, and the null set by
		// TryGetValue is returned.
		if(prompts.TryGetValue(pn,out prompt)) {			
		 	prompts.Remove(pn);
		}
		return prompt;
	}
}
