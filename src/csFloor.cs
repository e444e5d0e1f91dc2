/*
 * csFloor and csItem hold per-cell floor and item properties, which a csBlockTypeData fills in
 * after a lookup by block type name in csStatics.blockTypes. csFloor also maps force blocks to a
 * slide direction, and csItem can copy its runtime state from another item.
 */
using System.Linq;
using UnityEngine;


public class csFloor {
    public csStatics.blockTypeNames blockTypeName;
    public bool floor;
    public string floorStatus;
    public bool swallowsMatter;
    public bool canCrumble;

    public bool slidy;
    public int floorHeight;
    public bool killsOnTouch;

    public csGirl.CauseOfLiveOver deathDescription;

    public float floorCounter;

    public void SetFloorType(csStatics.blockTypeNames btn) {
        // LINQ First throws if no block type has that name, so every name passed in must exist in
        // csStatics.blockTypes.
        csBlockTypeData btd = csStatics.blockTypes
            .First(x => x.name == btn);
        SetFloorType(btd);
    }
    public void SetFloorType(csBlockTypeData btd) {
        btd.PopulateFloor(this);
    }

    /// <summary>
    /// Returns 1 for up, 2 for right, 3 for down and 4 for left on the force blocks, and 0 for any
    /// other type.
    /// </summary>
    public int GetSlideDirection() {
        switch (blockTypeName) {
            case csStatics.blockTypeNames.Force_Up:
                return 1;
            case csStatics.blockTypeNames.Force_Right:
                return 2;
            case csStatics.blockTypeNames.Force_Down:
                return 3;
            case csStatics.blockTypeNames.Force_Left:
                return 4;
            default:
                return 0;
        }
    }
}

	public class csItem {
		public csStatics.blockTypeNames blockTypeName;

		public bool avoidsVoids;
		public bool avoidsWater;
		public bool avoidsTraps;
		public bool animalsAvoid;
		public bool allowPass;
		public bool avoidsFire;
		public bool burnedByFire;
		public bool collectable;
		public string deathDescriptionText;
		public csGirl.CauseOfLiveOver deathDescription;
		public bool diesWhenConfined;
        public bool item;
		public int iPointsWhenKill;
		public bool isFixed;
		public bool killedByTrap;
		public bool killedByLaser;
		public bool killedByFire;
		public bool frozen;
		public string move;
		public bool movesWhenYouDo;
		public string movedAction;
		public bool pullable;
		public bool permitsLaser;
		public bool reactsToProximity;
		public csStatics.blockTypeRoles role;
		public bool shootsAtYou;
		public bool stepOn;
		public bool squashable;
		public int timeBetweenMoves;
		public bool walkSpeed;

		public bool containsCat;
		public int dir;
		public int _iItemCounter; 
		public float height;
		public bool killsOnTouch;
		public float heightDesire;
		public bool monster;
		public string status;
		public csBlock parentBlock;
		public bool hasAlreadyMoved;

        public void SetItemType(csStatics.blockTypeNames btn) {
            csBlockTypeData btd = csStatics.blockTypes
                .First(x => x.name == btn);
            SetItemType(btd);
        }
        public void SetItemType(csBlockTypeData btd) {
            btd.PopulateItemDefaults(this);
        }
        /// <summary>
        /// Copies only status, heights, cat, touch-kill, direction, counter and monster values from
        /// the source. Type flags, parentBlock and hasAlreadyMoved keep their current values.
        /// </summary>
        public void SetItemVariables(csItem sourceItem) {
			status = sourceItem.status;
			height = sourceItem.height;
			heightDesire = sourceItem.heightDesire;
			containsCat = sourceItem.containsCat;
			killsOnTouch = sourceItem.killsOnTouch;
			dir = sourceItem.dir;
			_iItemCounter = sourceItem._iItemCounter;
			monster = sourceItem.monster;
		}
	}
