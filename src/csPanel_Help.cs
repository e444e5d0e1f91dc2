/*
 * Fills the help screen's three item tabs from the block type list and switches between tabs.
 * Initialise makes three passes, one per item tab. Each pass filters csStatics.blockTypes by role:
 * floor and item together, then animal, then power. It clones that tab's template once per
 * matching type, fills in the name, description and optional icon, and stacks the clones downward.
 * Each template is hidden afterwards, so only its clones show. Every ShowTab method hides all five
 * tabs first, which leaves exactly one tab active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class csPanel_Help : MonoBehaviour
{
    public static csPanel_Help _;

    public GameObject tab_Blocks, tab_Animals, tab_Powers, tab_General, tab_Controls;

    public Vector3 startPos;

    public GameObject origHelpItem_Blocks, origHelpItem_Animals, origHelpItem_Powers;

    // Use this for initialization
    public void Initialise()
    {
        _ = this;

        startPos    =   this.transform.position;

        GameObject  template    = null;
        for(int type    =   0;type  <   3;type++)
        {
            List<csBlockTypeData>    typeBlocks  =   null;
            switch(type)
            {
                case 0: template    =   this.origHelpItem_Blocks;    typeBlocks  =       csStatics.blockTypes.Where(x=>x.role    ==   csStatics.blockTypeRoles.Floor    ||  x.role  ==  csStatics.blockTypeRoles.Item).ToList();  break;
                case 1: template    =   this.origHelpItem_Animals;   typeBlocks  =       csStatics.blockTypes.Where(x=>x.role    ==   csStatics.blockTypeRoles.Animal     ).ToList();  break;
                case 2: template    =   this.origHelpItem_Powers;    typeBlocks  =       csStatics.blockTypes.Where(x=>x.role    ==   csStatics.blockTypeRoles.Power      ).ToList();  break;
            }

            // Each row is a twelfth of the screen height, so on a 1080-pixel screen the clones sit
            // 90 units apart, and the first clone (i = 0) covers the template's own position.
            float   spacing =   ((float)Screen.height)  /   12;

            for(int i = 0;i < typeBlocks.Count;i++)
            {
                csBlockTypeData blockType = typeBlocks[i];

                // Clones share the template's parent, so they land in the same tab as the
                // template.
                GameObject  newHelpObj  =   GameObject.Instantiate(template,template.transform.parent);

                newHelpObj.transform.Find("Name").gameObject.GetComponent<Text>().text          =   blockType.name.ToString();
                newHelpObj.transform.Find("Description").gameObject.GetComponent<Text>().text   =   blockType.description;

                newHelpObj.transform.position   =   template.transform.position - (new Vector3(0,(spacing * i)));

                // Icons are looked up by type name under Resources, and a type with no matching
                // sprite keeps whatever image the template carries.
                Sprite   icon    =   Resources.Load<Sprite>("Images/BlockIcons/Icon_" + blockType.name.ToString());

                if(icon != null)
                {
                    newHelpObj.transform.Find("Image").GetComponent<Image>().sprite   =    icon;
                }
            }

            // The template is hidden only after its clones exist, because each clone copies the
            // template's active state when it is made, so hiding it earlier would leave them
            // inactive too.
            template.SetActive(false);

            // This runs on every pass, so the Blocks tab ends up shown whatever state the tabs
            // started in.
            ShowTab_Blocks();
        }
    }

    public void HideTabs()
    {
        tab_Blocks.SetActive    (false);
        tab_Animals.SetActive   (false);
        tab_Powers.SetActive    (false);
        tab_General.SetActive   (false);
        tab_Controls.SetActive  (false);
    }

    public void ShowTab_Blocks()
    {
        HideTabs();

        tab_Blocks.SetActive(true);
    }

    public void ShowTab_Animals()
    {
        HideTabs();

        tab_Animals.SetActive(true);
    }

    public void ShowTab_Powers()
    {
        HideTabs();

        tab_Powers.SetActive(true);
    }

    public void ShowTab_Controls()
    {
        HideTabs();

        tab_Controls.SetActive(true);
    }

    public void ShowTab_General()
    {
        HideTabs();

        tab_General.SetActive(true);
    }
}
