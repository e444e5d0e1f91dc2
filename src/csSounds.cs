/*
 * Plays game sound effects by name through one persistent AudioSource. Awake keeps only the first
 * instance alive across scene loads and builds a table mapping each sound name to a resource file,
 * and each soundMapping loads its clip or numbered clip variants from Resources as it is built.
 * The static PlaySound looks a name up in that table and plays one of its loaded clips as a
 * one-shot, choosing at random when there are variants.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;


public class csSounds : MonoBehaviour
{
    public enum SoundNames
    {
        AngryCat,
        Beep,
        Bang,
        ButtonDown,
        ButtonOver,
        Congrats,
        Crumble,
        DropBlock,
        Dig,
        Denied,
        Explode,
        Footstep,
        Gun,
        Grind,
        GotNewPower,
        Hint,
        Jump,
        Kerching,
        Laser,
        MainMelody,
        MonsterAaargh,
        MonsterEating,
        Moo,
        Meow,
        OpeningChest,
        PickingLock,
        CloneApply,
        CloneSetSource,
        Quench,
        Scream,
        SonicAchievement,
        Splash,
        SmashWood,
        Shh,
        Skidding,
        SoftFootstep,
        SpiderEating,
        TrapGet,
        TranquilMelody,
        Thud,
        Wind,
        WolfEating,
        TrapSnap,
    };

 
    /// <summary>
    /// Holds the single live instance; PlaySound reads its fields, so calling PlaySound before any
    /// instance's Awake has run throws a NullReferenceException.
    /// </summary>
    private static csSounds _;
	private List<soundMapping> soundMappings;
    private AudioSource audSource;

	void Awake ()
	{
		// A second instance, such as one in a reloaded scene, destroys its whole GameObject and
		// leaves the first in place.
		if (_ != null)
		{
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this);
        _ = this;
	
		List<soundMapping> newMapping = new List<soundMapping>();
		newMapping.Add(new soundMapping(SoundNames.AngryCat, "angryCat2"));
		newMapping.Add(new soundMapping(SoundNames.Beep, "beepMini"));
		newMapping.Add(new soundMapping(SoundNames.Bang, "explode"));
		newMapping.Add(new soundMapping(SoundNames.ButtonDown, "beepRise"));
		newMapping.Add(new soundMapping(SoundNames.ButtonOver, "beepMini"));
		newMapping.Add(new soundMapping(SoundNames.Congrats, "congrat"));
		newMapping.Add(new soundMapping(SoundNames.Crumble, "rocks"));
		newMapping.Add(new soundMapping(SoundNames.DropBlock, "drop"));
		newMapping.Add(new soundMapping(SoundNames.Dig, "woodImpact"));
		newMapping.Add(new soundMapping(SoundNames.Denied, "thud"));
		newMapping.Add(new soundMapping(SoundNames.Explode, "explode"));
		// With 4 variants the constructor loads SFX/footstep_1 to SFX/footstep_4.
		newMapping.Add(new soundMapping(SoundNames.Footstep, "footstep_", 4));
		newMapping.Add(new soundMapping(SoundNames.Grind, "grind"));
		newMapping.Add(new soundMapping(SoundNames.GotNewPower, "fridge_open"));
		newMapping.Add(new soundMapping(SoundNames.Jump, "arrow"));
		newMapping.Add(new soundMapping(SoundNames.Kerching, "daily_income"));
		newMapping.Add(new soundMapping(SoundNames.Laser, "laser"));
		newMapping.Add(new soundMapping(SoundNames.MainMelody, "Music/russianMaze_full"));
		newMapping.Add(new soundMapping(SoundNames.MonsterAaargh, "AnimalDie"));
		newMapping.Add(new soundMapping(SoundNames.MonsterEating, "growl"));
		newMapping.Add(new soundMapping(SoundNames.Moo, "moo"));
		newMapping.Add(new soundMapping(SoundNames.Meow,"meow"));
		newMapping.Add(new soundMapping(SoundNames.OpeningChest, "OpeningChest"));
		newMapping.Add(new soundMapping(SoundNames.PickingLock, "pickingLockShort"));
		newMapping.Add(new soundMapping(SoundNames.CloneApply, "placeBlock"));
		newMapping.Add(new soundMapping(SoundNames.CloneSetSource, "placeBlockReverse"));
		newMapping.Add(new soundMapping(SoundNames.Quench, "quench"));
		newMapping.Add(new soundMapping(SoundNames.Scream, "femScream", 5));
		newMapping.Add(new soundMapping(SoundNames.SonicAchievement, ""));
		newMapping.Add(new soundMapping(SoundNames.Splash, "Splash"));
		newMapping.Add(new soundMapping(SoundNames.SmashWood, "smashWood"));
		newMapping.Add(new soundMapping(SoundNames.Skidding, "slide"));
		newMapping.Add(new soundMapping(SoundNames.SoftFootstep, "walk"));
		newMapping.Add(new soundMapping(SoundNames.SpiderEating, "SpiderEat"));
		newMapping.Add(new soundMapping(SoundNames.TrapGet, "TrapGet"));
		newMapping.Add(new soundMapping(SoundNames.Thud, "thud"));
		newMapping.Add(new soundMapping(SoundNames.TrapSnap, "TrapSnap"));
		newMapping.Add(new soundMapping(SoundNames.TranquilMelody, "Music/MobMelody"));
		newMapping.Add(new soundMapping(SoundNames.Wind, "wind"));
		newMapping.Add(new soundMapping(SoundNames.WolfEating, "wolfAttack"));

		soundMappings = newMapping;

        // Requires an AudioSource on the same GameObject, since every sound is played through it.
        audSource = this.GetComponent<AudioSource>();
    }

    public static void PlaySound(SoundNames soundName)
    {
        // Names with no entry in the table, such as Gun, Hint and Shh, return silently here, as do
        // entries whose files all failed to load.
        soundMapping sm = _.soundMappings.FirstOrDefault(x => x.soundName == soundName);
        if (sm == null) return;
        if (sm.audioClips.Count == 0) return;

        if (sm.variants == 1)
        {
            _.audSource.PlayOneShot(sm.audioClips[0]);
        }
        else {
            // Random.Range with integers excludes the upper bound, and the bound is the loaded
            // clip count, so if one of Scream's five files is missing the choice is among the four
            // found.
            int r = Random.Range(0, sm.audioClips.Count);
            _.audSource.PlayOneShot(sm.audioClips[r]);
        }
     }

 

}

/// <summary>
/// Binds a sound name to a file under Resources/SFX and loads that file's clips once, when the
/// mapping is created.
/// </summary>
public class soundMapping
{
    public csSounds.SoundNames soundName { get; set; }
    public string soundFile { get; set; }
    public int variants;
    public List<AudioClip> audioClips;

    public soundMapping(csSounds.SoundNames soundName, string soundFile, int variants = 1)
	{
		this.soundName = soundName;
        this.soundFile = soundFile;
        this.variants = variants;
        audioClips = new List<AudioClip>();

        for (int i = 0; i < variants; i++)
        {
            // A single variant loads the bare name, while several are numbered from 1, e.g.
            // "femScream" with 5 loads femScream1 to femScream5.
            string suffix = (variants == 1) ? "" : (i + 1).ToString();
            AudioClip ac = Resources.Load<AudioClip>("SFX/" + soundFile + suffix);
            // Files that fail to load are skipped, so audioClips may hold fewer entries than
            // variants, or none.
            if (ac != null)
            {
                audioClips.Add(ac);
            }
        }
        
	}

	
}
