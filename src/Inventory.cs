using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour {

    /// <summary>
    /// The enum names are shown directly as the button labels through ToString.
    /// </summary>
    public enum items { empty, book, flashlight, candles,screwdriver };
    public items[] inventoryItems;
    public Button[] inventoryButtons;
	public GameObject panel;
    private bool hasFlashlight = false;

    public Light flashLight;
    public Book book;
    
	void Start () 
    {
        UpdateList();	
	}

    //Handler of the slot buttons: the slot holding the book opens it
    public void Click(int slot)
    {
        if (inventoryItems[slot] == items.book)
        {
            book.gameObject.SetActive(true);
            book.DisplayThought();
        }
    }

    //Updates the Inventory List and displays it on the Inventory Panel
    private void UpdateList()
    {
        int i = 0;

        // Assumes inventoryButtons has at least as many entries as inventoryItems; extra buttons
        // are left untouched.
        foreach (items _item in inventoryItems)
        {
            if (_item == items.empty)
            {
                inventoryButtons[i].interactable = false;
                
            }
            else
            {
                inventoryButtons[i].interactable = true;
            }

            inventoryButtons[i].GetComponentInChildren<Text>().text = _item.ToString();

            i++;
        }
    }


    //When the player presses Q, the inventory panel will appear
    //and the time is paused to stop getting chased
    void Update()
    {

		if(Input.GetKeyDown(KeyCode.Q))
        {
            // Pause follows the panel: 0 while open, 1 when closed.
            panel.SetActive(!panel.active);

            //Open inventory and pause
            if(panel.active)
            {
                Time.timeScale = 0;
            }else{
                Time.timeScale = 1;
            }

        }

        //Toggles light on and off with the use of F
        if(Input.GetKeyDown(KeyCode.F) && hasFlashlight)
        {
            // F does nothing until a flashlight has been picked up through AddItem.
            flashLight.enabled = !flashLight.enabled;
        }
    }
    
    //Add items found to the inventory
    public void AddItem(int type)
    {
        items first = inventoryItems[0];

        int i = 0;
        items newItem = items.empty;

        // Finds the first empty slot. With no empty slot, the index runs past the array and
        // throws.
        while (first!= items.empty)
        {
            i++;
            first = inventoryItems[i];
        }


        // Types 0 to 2 are recognised; any other value leaves newItem empty, which writes empty
        // back into the slot and changes nothing.
        switch(type)
        {
            //Piece of page
            case 0:
                // A page goes to the book count, not a slot; newItem stays empty so the slot found
                // above is left empty.
                Book.foundPages++;
                Thought.UpdateThoughtText("Yes... This looks like a page for the book!");
                break;
                
                //Book
            case 1:
                 newItem = items.book;
                break;


                //Flashlight
            case 2:
                 newItem = items.flashlight;
                hasFlashlight = true;
                 break;
        }

        inventoryItems[i] = newItem;


        UpdateList();


    }

    public void setTimeScale(int t)
    {
        Time.timeScale = t;
    }
}
