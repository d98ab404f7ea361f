using System.Collections; //Provides the ability to create custom collections
using System.Collections.Generic; //Allows the use of Lists and other generic collection types
using System.Linq; //Allows access for more variable types and functions
using UnityEngine; //Allows the use Unity API
using UnityEngine.UI; //Allows the use of Unity UI elements

public class UnlockManager : MonoBehaviour
{
    private LevelManager levelManager;
    private GameController game;
    private UnlockablesScript unlockables;

    public int selectedItem;

    //Money
    public Text Money_One;
    public Text Money_Ten;
    public Text Money_Hundred;

    int one_m;
    int ten_m;
    int hundred_m;

    public Text CostText;
    public Text NameText;
    public Text DescriptionText;
    public Text BuyText;
    public GameObject currencySign;

    string costString;
    string nameString;
    string descriptionString;

    public GameObject itemArt;

    /// <summary>
    /// Start replaces this array with the 17-entry list below.
    /// </summary>
    public UnlockableItem[] item = new UnlockableItem[18];

    #region Paddles

    UnlockableItem _Empty = new UnlockableItem();

    public UnlockableItem GarlicBread = new UnlockableItem();
    public UnlockableItem BinaryPaddle = new UnlockableItem();
    public UnlockableItem StonePaddle = new UnlockableItem();
    public UnlockableItem DogePaddle = new UnlockableItem();
    public UnlockableItem GPUPaddle = new UnlockableItem();
    public UnlockableItem UntitledItem1 = new UnlockableItem();
    public UnlockableItem UntitledItem2 = new UnlockableItem();

    UnlockableItem _Empty2 = new UnlockableItem();

    #endregion

    #region Balls

    public UnlockableItem GarlicBall = new UnlockableItem();
    public UnlockableItem PixelBall = new UnlockableItem();
    public UnlockableItem StoneBall = new UnlockableItem();
    public UnlockableItem RubberBall = new UnlockableItem();
    public UnlockableItem SteelBall = new UnlockableItem();
    public UnlockableItem UntitledItem3 = new UnlockableItem();
    public UnlockableItem UntitledItem4 = new UnlockableItem();

    #endregion

    #region Misc.

    public UnlockableItem ColorOption = new UnlockableItem();

    #endregion

    public bool[] unlocksArray;

    // Use this for initialization
    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();
        // Slot 0 is the empty placeholder, so selection starts on the first real paddle.
        selectedItem = 1;

        //Initializes all of the items stored in the index
        game = FindObjectOfType<GameController>();

        //Adds all items in the store to the item array
        
        item = new UnlockableItem[]
        {
            _Empty, GarlicBread, BinaryPaddle, StonePaddle, DogePaddle, GPUPaddle, UntitledItem1, UntitledItem2,
            _Empty2, GarlicBall, PixelBall, StoneBall, RubberBall, SteelBall, UntitledItem3, UntitledItem4,
            ColorOption
        };

        // Arrays are reference types, so this is the same array UnlockablesScript holds, and
        // writes below change its contents. It is indexed like item, so it needs at least 17
        // entries.
        unlocksArray = FindObjectOfType<UnlockablesScript>().unlocks;
    }

    // Update is called once per frame
    void Update()
    {
        // These strings are filled by CheckItem further down, so the name and description shown
        // each frame come from the previous frame's selection.
        NameText.text = nameString;
        DescriptionText.text = descriptionString;

        UpdateBalance();
        CheckItem();
    }

    /// <summary>
    /// When an item is clicked, set it to selected
    /// Gets called when an item in the store is clicked
    /// Only one item will ever be selected
    /// </summary>
    /// <param name="itemNo">Index of the clicked item</param>
    public void ItemClicked(int itemNo)
    {
        selectedItem = itemNo;
    }


    /// <summary>
    /// Called when the Buy button is clicked within the menu
    /// If the player can pay, subtract the price and change the bool
    /// </summary>
    public void MakePurchase()
    {
        if (game.totalBalance >= item[selectedItem].Cost && !item[selectedItem].Purchased)
        {
            //if the game's balance is greater than, or equal to the item's cost
            //AND if the item hasn't been purchased
            //then set purchased to true and subtract the cost
            game.totalBalance -= item[selectedItem].Cost;
            item[selectedItem].Purchased = true;
            // Both flags are set: CheckItem treats either one as sold, and the shared unlocks
            // array is what carries the purchase outside this screen.
            unlocksArray[selectedItem] = true;
        }
    }


    /// <summary>
    /// Changes text content depending on item selected
    /// </summary>
    void CheckItem()
    {
        //Sets image of the item based on its sprite
        itemArt.GetComponent<Image>().sprite = item[selectedItem].ItemImage;

        costString = item[selectedItem].Cost.ToString();
        nameString = item[selectedItem].Name;
        descriptionString = item[selectedItem].Description;

        // These colors only stand when the item is unsold and unaffordable. The sold branches
        // below overwrite them, and the final else keeps the red and gray set here.
        if (game.totalBalance < item[selectedItem].Cost) //If there isn't enough money to purchase the items
        {
            CostText.color = Color.red;
            BuyText.color = Color.gray; //Gray out Buy text
        }
        else if (game.totalBalance >= item[selectedItem].Cost) //If we have enough to purchase
        {
            CostText.color = Color.white;
            BuyText.color = game.defaultColor;
        }

        //if it has been purchased OR it is unlocked by default, set the text to SOLD
        if (item[selectedItem].Purchased)
        {
            CostText.text = "SOLD";
            CostText.color = Color.yellow;
            currencySign.GetComponent<Image>().enabled = false;
            BuyText.color = Color.gray;
            // Disabling the Button component blocks further purchases of a sold item.
            BuyText.GetComponent<Button>().enabled = false;
        }
        else if (unlocksArray[selectedItem])
        {
            CostText.text = "SOLD";
            CostText.color = Color.yellow;
            currencySign.GetComponent<Image>().enabled = false;
            BuyText.color = Color.gray;
            BuyText.GetComponent<Button>().enabled = false;
        }
        else if (!item[selectedItem].Purchased && (game.totalBalance >= item[selectedItem].Cost))
        {
            CostText.text = costString;
            CostText.color = Color.white;
            currencySign.GetComponent<Image>().enabled = true;
            BuyText.color = game.defaultColor;
            BuyText.GetComponent<Button>().enabled = true;
        }
        else
        {
            CostText.text = costString;
            currencySign.GetComponent<Image>().enabled = true;
        }
    }

    //Makes decimal digits the amount of money the player has in the top-right corner of the menu scene
    void UpdateBalance()
    {
        //This is kind of an ugly statement filled with magic numbers,
        //so please do not be too surprised when you open this up to look

        hundred_m = (game.totalBalance % 1000) / 100;
        ten_m = (game.totalBalance % 100) / 10;
        one_m = (game.totalBalance % 10);

        Money_One.text = one_m.ToString();
        Money_Ten.text = ten_m.ToString();
        Money_Hundred.text = hundred_m.ToString();
    }

    //Saves and returns the player to the main menu
    public void ExitAndSave()
    {
        // Saving happens before the scene load so the balance and unlocks are stored before this
        // screen is left.
        game.Save();
        levelManager.Loadlevel("01a Start");
    }
}
