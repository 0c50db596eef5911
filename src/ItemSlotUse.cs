using UnityEngine;

public class ItemSlotUse : MonoBehaviour
{

    public ItemSlotNum itemSlotNum;
	
	/// <summary>
	/// Empties the clicked slot in DataManager and hides every item icon on the matching play slot
	/// object.
	/// </summary>
	void OnClick()
	{
        string itemSlot;

        string hide;
		// Converting an enum to a string gives its member name, for example itemSlot1, which is
		// the dictionary key.
		itemSlot = System.Convert.ToString (itemSlotNum);
        string itemIn;
	    // The dictionary indexer throws if this key is missing.
	    itemIn = DataManager.Instance.itemSlotItem[itemSlot];

        GameObject playItemSlot;
        if (itemIn != "none")
        {
            DataManager.Instance.itemSlotItem[itemSlot] = "none";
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



            // GameObject.Find returns only active objects, and every icon child named below must
            // exist, or the next lines throw.
            playItemSlot = GameObject.Find(itemSlot);
            hide = "Sprite Icon 5sShield";
            // All six icons are hidden whichever item the slot held.
            playItemSlot.transform.FindChild(hide).active = false;
            hide = "Sprite Icon 10sShield";
            playItemSlot.transform.FindChild(hide).active = false;
            hide = "Sprite Icon 30sRevival";
            playItemSlot.transform.FindChild(hide).active = false;
            hide = "Sprite Icon Revival";
            playItemSlot.transform.FindChild(hide).active = false;
            hide = "Sprite Icon 1000mBoost";
            playItemSlot.transform.FindChild(hide).active = false;
            hide = "Sprite Icon 2500mBoost";
            playItemSlot.transform.FindChild(hide).active = false;
        }
	}
}
