/*
 * Shows a fixed set of text pages as a two-page spread, with the left page at index pageNumber and
 * the right page at pageNumber+1, and pauses the game when it starts. Turning moves the spread by
 * two pages, limited by the static foundPages count that Inventory.AddItem raises for each page
 * picked up. DisplayThought is called by Inventory when the book slot is clicked, and it raises a
 * one-time thought through Thought.
 */
using UnityEngine;
using UnityEngine.UI;

public class Book : MonoBehaviour {

    public int pageNumber;
    public Text[] pageText;
    public Text[] pageNumberText;
    private bool readFirst = false;
    /// <summary>
    /// There are five entries, so spreads start at 0, 2 and 4, and the last spread has no
    /// right-hand page.
    /// </summary>
    private string[] pages = new string[]{
            "Battle for power " +
            "\n " +
            "\n " +
            "In the dawn of time, a group of people performed a sacred ritual. They became the gods we today know as the old gods. This ritual they performedis now a forgotten secret with time said to be hidden in some magic library somewhere in the world. As the old gods became more powerful they also became greedy. This resulted in several battles for power between the god. None where willing to comprimise and form some sort of peace deal. " + 
            "\n " +
            "\n " +
            "This resulted in their destruction and they where forever lost in time, and from that day forward the world was godless. Even now when the world is godless their is the prophecy of the chosen one.",

            "There is the prophecy of the chosen one. The chosen one must perform the sacred ritual which created the old gods in the dawn of time. If he or she does this they will from that moment be known as the new god. The allmighty, sacred, glorius and fabulous god. With their newfound power they must clense the world of it's pretender religions. And with grace show everyone the one true god.",

            "To achieve greatness you must perform a sacred ritual, a ritual which grants UNLIMITED POOOOOOOOOOWAAAAAAAAAAAAAHHHHH. But to do this ritual, you must set up a suitable area. The area must be dark and off limits to the rest of the world. I am sure that there is such an area in this magical library. ",

            "To perform this ritual, an ancient symbol must be drawn on the ground with a crayon and 2 candles is nessecary for the ancient symbol to gain power and be effective. If one search in an office, apporpriate supplies will most likely be found. /n For the ritual to be succsesful you must find a flower. Note, it is not a regular flower but it is a flower with emense spiritual power. This flower is more important than you might think. So it is of great importance that you find it.",

            "Another important object that you need to sacrifice is a red coffe cup, dont ask why. Just do it. I promise, this is really important. " +
            "\n " +
            "\n " +
            "If you want do this ritual with success, you need to connect with the spirits of the old gods. In order to do this you need an ethernet cable. This should not be so hard to find."
        };

    /// <summary>
    /// Static, so picked-up pages count for every Book; it starts at 1, meaning only the first page
    /// counts as found.
    /// </summary>
    public static int foundPages = 1;

    void Start () {

        // A time scale of zero freezes scaled time and physics while the book is up.
        Time.timeScale = 0;

        // Start fills both sides without checking foundPages, so pageNumber+1 must be a valid
        // index here.
        pageText[0].text =pages[pageNumber];
        pageText[1].text =pages[pageNumber+1];

        pageNumberText[0].text = "page "+(pageNumber+1);
        pageNumberText[1].text = "page "+(pageNumber+2);
    }
	
    public void turnPage(bool forward)
    {
        if(forward)
        {
            // Example: with pageNumber 0 and foundPages 1, nothing moves; after one page pickup
            // foundPages is 2, so 2 < 5 and 2 >= 2, and the spread moves to 2. At pageNumber 4, 6
            // < 5 fails, so turning forward stops.
            if(pageNumber+2 < pages.Length && foundPages >= pageNumber+2)
            {
                pageNumber+=2;
            }

        }else{

            // Going back needs no found check, and stepping by two keeps an even start even.
            if(pageNumber > 0)
            {
                pageNumber-=2;
            }
            
        }

        pageText[0].text = pages[pageNumber];
        pageNumberText[0].text = "page "+(pageNumber+1);

        // The right page shows only if it exists and foundPages reaches its one-based number; at
        // pageNumber 4, index 5 is past the end, so both right-hand texts are cleared.
        if(foundPages >= pageNumber+2 && pageNumber+1 < pages.Length)
        {
            pageText[1].text = pages[pageNumber+1];
            pageNumberText[1].text = "page "+(pageNumber+2);

        }else{


            pageText[1].text = string.Empty;
            pageNumberText[1].text = string.Empty;
        }
    }

    //If the player is trying to read the book and havent found any pages yet, 
    //have the person say he or she needs to find the pages
    public void DisplayThought()
    {
        // readFirst belongs to each instance, so the ripped-pages thought appears only on the
        // first opening.
        if(!readFirst)
        {
            readFirst = true;
            Thought.UpdateThoughtText("Hmm... The rest of the pages seems to be ripped out. They might be here somewhere.");
        }
    }
}
