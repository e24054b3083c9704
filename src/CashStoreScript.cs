/*
 * Displays DataCentre.Coins in a UI text label, rewriting it every frame.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class CashStoreScript : IMenuController
{
    public Text TotalCoinsText;
 
    void Start()
    {
        
    }
    void Update()
    {
        // TotalCoinsText must be assigned before the first frame.
        TotalCoinsText.text = DataCentre.Coins.ToString();
    }
}
