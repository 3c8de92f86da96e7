/*
 * Sells upgrades for the selected car. Clicking an object named "shope_N" buys the next level of
 * shop N, charging priceList[car-1][level-1] from the "Coin" balance in PlayerPrefs. Levels are
 * stored under "<car>_shope_<shop>_<item>" and shown on the currentItemLevel sliders and
 * updatePrice labels. getData sets currentPlayer from CarSelection.carNumber and loads those
 * levels, and Mall then uses currentPlayer for both keys and prices. A shortfall shows
 * InsufficentMessage for two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Store : MonoBehaviour {

	private int[] shope;
	private int[] shopeItem;
    private int[] itemType;
    private int currentItemType;
    private int currentShope=1;
    private int currentItem=1; 
    private int currentPlayer=1;

    private int totalCoins;

    /// <summary>
    /// Rows are cars 1 to 3 and columns are levels 1 to 5; the price charged is for the current
    /// level, so car 2 at level 3 costs 7000.
    /// </summary>
    int[][] priceList = new int[][]
    {
        new int[] {1000, 2000, 3000, 4000, 5000},
        new int[]{3000, 5000, 7000, 9000, 11000 },
        new int[]{5000, 8000, 11000, 14000, 17000 }
    };
    

    [SerializeField]
	GameObject InsufficentMessage;
    [SerializeField]
    Slider[] currentItemLevel;
	[SerializeField]
	Button[] shopButton;
	[SerializeField]
	Text TotalCoin;
	[SerializeField]
	Text[] updatePrice;


	void Start(){
        totalCoins= PlayerPrefs.GetInt("Coin");
        TotalCoin.text = totalCoins+"";
	}
	public void getData(){
        UpdateCoinText();
        currentPlayer =CarSelection.carNumber;
        Debug.Log(currentPlayer + " currentPlayer");
        for (int i=0; i<currentItemLevel.Length; i++)
		{
            // Each slider shows item 1's level for its shop, and its label shows the price at
            // index level - 1.
            currentItemLevel[i].value =PlayerPrefs.GetInt(currentPlayer +"_shope_"+(i+1)+"_"+1);
           
            updatePrice[i].text = priceList[currentPlayer - 1][(int)currentItemLevel[i].value - 1]+"";
        }


	}

    public void resetCurrentPlayerShop()
    {
        currentShope = 1;
    }



    private void Update()
    {
    }


    public void Mall(BaseEventData eventData)
	{
		if (eventData.selectedObject == null) return;

		// The name is split on underscores, so "shope_2" gives "shope" and item number 2; a name
		// without an integer after an underscore makes the indexing or int.Parse throw.
		string[] nameParts = eventData.selectedObject.name.Split('_');

		int itemNumber = int.Parse(nameParts[1]);
		if (nameParts[0] == "shope") 
		{
			currentShope = itemNumber;
                currentItemLevel[currentShope-1].value = PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+1);

                // Example: car 1 at level 2 costs 2000; with 2500 coins the balance drops to 500,
                // level 3 is saved and the label shows 3000.
                if (priceList[currentPlayer-1][(int)currentItemLevel[currentShope - 1].value -1] <= totalCoins)
                {
                    totalCoins -= priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value -1];
                    PlayerPrefs.SetInt("Coin", totalCoins);
                    TotalCoin.text = totalCoins + "";

                    currentItemLevel[currentShope - 1].value += 1;
                    currentItemType = (int)currentItemLevel[currentShope - 1].value;
                    PlayerPrefs.SetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);
                    updatePrice[currentShope - 1].text = priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value -1]+"";
                }
                else
                {
                    Debug.Log("You have insufficent coin");
                    StartCoroutine(messageState(InsufficentMessage));
                }


		} else if (nameParts [0] == "shopeItem") {
			// Selecting an item only records it and shows that item's stored level; nothing is
			// charged.
			currentItem = itemNumber;
                currentItemLevel[currentShope - 1].value = PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+ currentItem);

                Debug.Log(currentShope+"_"+currentItem);

        } else if (currentItem >= 1 && PlayerPrefs.GetInt(currentPlayer+"_shope_"+currentShope+"_"+(currentItem-1))> 4)
        {
            currentItemLevel[currentShope - 1].value += 1;
            currentItemType = (int)currentItemLevel[currentShope - 1].value;
            PlayerPrefs.SetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);

        }

        else if (currentItem==1) 
        {
                if (priceList[currentPlayer-1][(int)currentItemLevel[currentShope - 1].value -1] <= totalCoins)
                {
                    totalCoins -= priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value -1];
                    PlayerPrefs.SetInt("Coin", totalCoins);
                    TotalCoin.text = totalCoins + "";

                    currentItemLevel[currentShope - 1].value += 1;
                    currentItemType = (int)currentItemLevel[currentShope - 1].value;
                    PlayerPrefs.SetInt(currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);
                    updatePrice[currentShope - 1].text = priceList[currentPlayer - 1][(int)currentItemLevel[currentShope - 1].value - 1]+"";

                }
                else
                {
                    Debug.Log("You have insufficent coin");
                    StartCoroutine(messageState(InsufficentMessage));
                }

            }

        else
        {
            Debug.Log("First upgrade "+(currentItem-1));
        }



    }

    /// <summary>
    /// Re-reads the saved balance into totalCoins and the label.
    /// </summary>
    public void UpdateCoinText()
    {
        totalCoins = PlayerPrefs.GetInt("Coin");
        TotalCoin.text = totalCoins + "";
    }


    /// <summary>
    /// Shows the message for two seconds of scaled time, then hides it.
    /// </summary>
    IEnumerator messageState(GameObject message)
    {
        message.SetActive(true);
        yield return new WaitForSeconds(2f);
        message.SetActive(false);
    }

}
