/*
 * Turns one CSV row of block data into a typed record and copies its values onto floor and item
 * objects. The constructor reads fields by fixed column position, turning "1" into true and
 * parsing integers and enum names. PopulateFloor and PopulateItemDefaults then write those values
 * onto a csFloor or csItem, adding a few role- and type-specific defaults. The static parsers
 * convert name and role strings into the csStatics enums.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public class csBlockTypeData
{
    public csStatics.blockTypeNames name;
    public int number;
    public string letter;
    public csStatics.blockTypeRoles role;

    public string label;
    public string description;

    // floor status
    private bool floor { get; set; }
    private bool floorStatus;
    private bool swallowsMatter;
    private bool canCrumble;
    private bool slidy;
    private int floorHeight;

    // item status
    private bool item;
    private bool frozen;
    private string move;
    private string movedAction;
    private int timeBetweenMoves;
    private bool movesWhenYouDo;
    private bool diesWhenConfined;
    private bool reactsToProximity;
    private bool killedByTrap;
    private bool shootsAtYou;
    private int iPointsWhenKill;

    // animal and global item behaviours
    private bool avoidsVoids;
    private bool avoidsWater;
    private bool avoidsTraps;
    private bool avoidsFire;
    private bool collectable;
    private bool animalsAvoid;
    private bool stepOn;
    private bool pullable;
    private bool squashable;
    private bool permitsLaser;
    private bool killedByLaser;
    private bool killedByFire;
    private bool burnedByFire;
    private bool allowPass;
    private bool killsOnTouch;
    private string deathDescriptionText;
    private csGirl.CauseOfLiveOver deathDescription;
    private bool walkSpeed;
    private bool isFixed;
    private bool nonSlide;
    private int itemHeight;
    private bool containsCat;

    private int height;


    // initialises with a List<string> containing the data for the block from data file
    // data file is a CSV with a header row, all following lines relate to blocks
    public csBlockTypeData(List<string> d)
    {
        // Columns are read by position, not by header name, so reordering the CSV shifts every
        // field; columns 9 and 17 are not read, and int.Parse throws on any non-numeric number
        // column.
        number = int.Parse(d[0]);
        letter = d[1];
        role = GetRoleFromString(d[2]);
        name = GetBlockTypeNameFromNameString(d[3]);
        label = d[4];
        // LoadData splits rows on commas, so a field cannot hold one; underscores in the
        // description become commas here, e.g. "big_ red" reads "big, red".
        description = d[5].Replace('_', ',');
        // Flags are true only for the exact string "1"; "0", "true" or an empty field all give
        // false.
        floor = d[6] == "1";
        floorStatus = d[7] == "1";
        item = d[8] == "1";
        isFixed = d[10] == "1";
        swallowsMatter = d[11] == "1";
        nonSlide = d[12] == "1";
        canCrumble = d[13] == "1";
        slidy = d[14] == "1";
        floorHeight = int.Parse(d[15]);
        frozen = d[16] == "1";
        move = d[18];
        movedAction = d[19];
        timeBetweenMoves = int.Parse(d[20]);
        movesWhenYouDo = d[21] == "1";
        diesWhenConfined = d[22] == "1";
        reactsToProximity = d[23] == "1";
        killedByTrap = d[24] == "1";
        shootsAtYou = d[25] == "1";
        iPointsWhenKill = int.Parse(d[26]);
        avoidsVoids = d[27] == "1";
        avoidsWater = d[28] == "1";
        avoidsTraps = d[29] == "1";
        avoidsFire = d[30] == "1";
        collectable = d[31] == "1";
        animalsAvoid = d[32] == "1";
        stepOn = d[33] == "1";
        pullable = d[34] == "1";
        squashable = d[35] == "1";
        permitsLaser = d[36] == "1";
        killedByLaser = d[37] == "1";
        killedByFire = d[38] == "1";
        burnedByFire = d[39] == "1";
        itemHeight = int.Parse(d[40]);
        allowPass = d[41] == "1";
        killsOnTouch = d[42] == "1";
        deathDescriptionText = d[43];
        walkSpeed = d[44] == "1";
        height = int.Parse(d[45]);
        containsCat = d[46] == "1";

        // An empty death text leaves deathDescription at the enum's default value, while a
        // non-empty one must match an enum name exactly or Enum.Parse throws.
        if (!string.IsNullOrEmpty(deathDescriptionText))
        {
            deathDescription = (csGirl.CauseOfLiveOver)System.Enum.Parse(typeof(csGirl.CauseOfLiveOver), deathDescriptionText);
        }
    }

    // given a string find the relevant block type enum
    public static csStatics.blockTypeNames GetBlockTypeNameFromNameString(string s)
    {
        // Case-sensitive match on the enum name; an unknown name throws rather than returning
        // None.
        return (csStatics.blockTypeNames)System.Enum.Parse(typeof(csStatics.blockTypeNames), s);
    }

    // given a string find the relevant block type role enum
    public static csStatics.blockTypeRoles GetRoleFromString(string b)
    {
        // Unknown or misspelled role strings fall through to Floor rather than failing.
        switch (b)
        {
            case "Floor":
                return csStatics.blockTypeRoles.Floor;
            case "Item":
                return csStatics.blockTypeRoles.Item;
            case "Animal":
                return csStatics.blockTypeRoles.Animal;
            case "Power":
                return csStatics.blockTypeRoles.Power;
        }
        return csStatics.blockTypeRoles.Floor;
    }

    // methods to populate floor and items with block type data
    public void PopulateFloor(csFloor floor)
    {
        floor.blockTypeName = name;
        floor.swallowsMatter = swallowsMatter;
        floor.canCrumble = canCrumble;
        floor.slidy = slidy;
        floor.floorHeight = floorHeight;
        floor.killsOnTouch = killsOnTouch;
        // The floor counter restarts at -1 each time a floor is populated, discarding any earlier
        // count.
        floor.floorCounter = -1;

        // Only floor-role types hand their death cause to a floor; PopulateItemDefaults does the
        // reverse, so each type's cause reaches one kind of object.
        if (role == csStatics.blockTypeRoles.Floor)
        {
            floor.deathDescription = deathDescription;
        }
    }

    /// <summary>
    /// Copies the item-related fields; floor-only values such as swallowsMatter and slidy go
    /// through PopulateFloor instead, while killsOnTouch goes to both.
    /// </summary>
    public void PopulateItemDefaults(csItem item)
    {
        item.blockTypeName = name;
        item.frozen = frozen;
        item.move = move;
        item.movedAction = movedAction;
        item.timeBetweenMoves = timeBetweenMoves;
        item.movesWhenYouDo = movesWhenYouDo;
        item.diesWhenConfined= diesWhenConfined;
        item.reactsToProximity = reactsToProximity;
        item.killedByTrap = killedByTrap;
        item.shootsAtYou = shootsAtYou;
        item.iPointsWhenKill = iPointsWhenKill;
        item.avoidsVoids = avoidsVoids;
        item.avoidsWater = avoidsWater;
        item.avoidsTraps = avoidsTraps;
        item.avoidsFire = avoidsFire;
        item.collectable = collectable;
        item.animalsAvoid = animalsAvoid;
        item.stepOn = stepOn;
        item.pullable = pullable;
        item.squashable = squashable;
        item.permitsLaser = permitsLaser;
        item.killedByLaser = killedByLaser;
        item.killedByFire = killedByFire;
        item.burnedByFire = burnedByFire;
        item.allowPass = allowPass;
        item.killsOnTouch = killsOnTouch;
        item.walkSpeed = walkSpeed;
        item.isFixed = isFixed;
        item.role = role;
        item.status = "Default";            // not specified as part of csv
        item.height = itemHeight;
        // The item starts with its desired height equal to its current height.
        item.heightDesire = itemHeight;

        item.containsCat = containsCat;
        item.dir = 1;
        // Every Animal-role type counts as a monster except Cat and Cat_Sleeping.
        item.monster = (role == csStatics.blockTypeRoles.Animal && name != csStatics.blockTypeNames.Cat && name != csStatics.blockTypeNames.Cat_Sleeping);

        // Only Fire, Fire_Ash and IceCube get a starting item counter here; other types keep
        // whatever value _iItemCounter already had.
        if (item.blockTypeName == csStatics.blockTypeNames.Fire) item._iItemCounter = 200;
        if (item.blockTypeName == csStatics.blockTypeNames.Fire_Ash) item._iItemCounter = 200;
        if (item.blockTypeName == csStatics.blockTypeNames.IceCube) item._iItemCounter = 400;

        if (role != csStatics.blockTypeRoles.Floor)
        {
            item.deathDescription = deathDescription;
        }
    }
}
