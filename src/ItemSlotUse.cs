/*
 * Clicking a filled slot marks its stored item as "none" in DataManager and hides every item icon
 * on the matching in-play slot object.
 */
using UnityEngine;

public class ItemSlotUse : MonoBehaviour
{

    public ItemSlotNum itemSlotNum;
	
	void OnClick()
	{
		// The enum value's name is the dictionary key, so ItemSlotNum.itemSlot1 becomes
		// "itemSlot1".
		string itemSlot = System.Convert.ToString (itemSlotNum);
	    string itemIn = DataManager.Instance.itemSlotItem[itemSlot];

        // A slot already holding "none" is left alone.
        if (itemIn != "none")
        {
            DataManager.Instance.itemSlotItem[itemSlot] = "none";
            // Maps the slot key to the play-screen object name; an enum value outside these three
            // keeps the original key as the name to find.
            if(itemSlotNum == ItemSlotNum.itemSlot1)
            {
                itemSlot = "playItemSlot1";
            }

            else if (itemSlotNum == ItemSlotNum.itemSlot2)
            {
                itemSlot = "playItemSlot2";
            }
            else if (itemSlotNum == ItemSlotNum.itemSlot3)
            {
                itemSlot = "playItemSlot3";
            }



            GameObject playItemSlot = GameObject.Find(itemSlot);
            // All six icons are hidden whatever the removed item was, since that value is not read
            // again.
            playItemSlot.transform.FindChild("Sprite Icon 5sShield").active = false;
            playItemSlot.transform.FindChild("Sprite Icon 10sShield").active = false;
            playItemSlot.transform.FindChild("Sprite Icon 30sRevival").active = false;
            playItemSlot.transform.FindChild("Sprite Icon Revival").active = false;
            playItemSlot.transform.FindChild("Sprite Icon 1000mBoost").active = false;
            playItemSlot.transform.FindChild("Sprite Icon 2500mBoost").active = false;
        }
	}
}
