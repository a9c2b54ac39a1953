using UnityEngine;

public class ItemTrigger : MonoBehaviour {

    private RectTransform textCanvas;
    private bool pickable;

    public int itemType;


	void Start () {
        // GetComponentInChildren also checks this object first, so the prompt canvas must be the
        // first RectTransform found, or this object itself is hidden.
        textCanvas = this.GetComponentInChildren<RectTransform>();
        textCanvas.gameObject.SetActive(false);

	}

    //If the player is nearby an item, display a sign with the item name and option to E pick up the item
    void OnTriggerEnter(Collider other)
    {        

        if (other.tag == "Player")
        {
            print("You found an item!");

            
            textCanvas.gameObject.SetActive(true);
            pickable = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            textCanvas.gameObject.SetActive(false);
            pickable = false;
        }
    }
    
    //Check if E is pressed, destroy the object after put into inventory
    void Update()
    {
        if (pickable)
        {
            // Keeps the prompt facing the camera while the player is in range.
            textCanvas.LookAt(Camera.main.transform);
        
             // GetKey is true every held frame, but the object is destroyed on the first one, so
             // one press adds one item.
             if(Input.GetKey(KeyCode.E))
             {
                 // Needs exactly one object tagged Inventory carrying the Inventory component.
                 GameObject.FindGameObjectWithTag("Inventory").GetComponent<Inventory>().AddItem(itemType);
                 Destroy(this.gameObject);
             }
        
        }

    }


}
