/*
 * Builds the skin shop. It shows the equipped skin and the player's money, then creates one button
 * per id in _ids under the scroll content. Owned skins appear in their own colours and are
 * equipped through GameManager when tapped. Locked skins appear as black silhouettes with their
 * price below, and tapping one calls GameManager's unlock method. CreateShop can be called again
 * to rebuild, and it destroys the buttons it created before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public string[] _ids;

    public GameObject _prefab;

    public GameObject _currentSkin;

    public Transform _scrollContent;

    public Text _moneyText;

    public Font usedfont;

    private GameManager _gm;

    /// <summary>
    /// Holds the buttons created by CreateShop, which are destroyed at the start of the next call.
    /// </summary>
    private List<GameObject> _skinButtons = new List<GameObject>();

    public void CreateShop(GameManager gm, GameObject shopCanvas)
    {
        _gm = gm;

        UpdateCurrentSkin();

        // Moves the shop canvas to the world origin.
        shopCanvas.GetComponent<RectTransform>().position = Vector2.zero;

        _moneyText.text = SaveLoad.data.money.ToString();

        foreach (GameObject g in _skinButtons)
        {
            Destroy(g);
        }

        // creations des boutons skins

        foreach (string id in _ids)
        {
            GameObject skin = new GameObject();
            _skinButtons.Add(skin);

            skin.transform.SetParent(_scrollContent.transform);
            skin.name = id;
            
            // Ownership is read once from the saved unlock list, so a button keeps its look until
            // CreateShop runs again.
            if (SaveLoad.data.unlockedSkinsId.Contains(id))
            {
                skin.AddComponent<Image>();

                skin.GetComponent<Image>().sprite = IDToSkin.IDToSprite(id);
                skin.GetComponent<Image>().color = IDToSkin.IDToColor(id);
                skin.GetComponent<Image>().preserveAspect = true;

                skin.AddComponent<Button>();
                // C# gives the foreach variable a fresh copy on each iteration, so each listener
                // acts on its own skin id.
                skin.GetComponent<Button>().onClick.AddListener(delegate { _gm.ModifyCurrentSkin(id); });
            }
            else
            {
                skin.AddComponent<Image>();
                skin.GetComponent<Image>().sprite = IDToSkin.IDToSprite(id);
                // The black tint hides a locked skin's colours while keeping its outline.
                skin.GetComponent<Image>().color = Color.black;
                skin.GetComponent<Image>().preserveAspect = true;

                skin.AddComponent<Button>();
                skin.GetComponent<Button>().onClick.AddListener(delegate { _gm.AddUnlockedId(id); });
                
                GameObject price = new GameObject();
                price.transform.SetParent(skin.transform);
                // The visible text is the bare number from IDToPrice, for example 100 for unicorn,
                // while the object name adds a " $" suffix.
                price.name = IDToSkin.IDToPrice(id) + " $";

                price.AddComponent<Text>();
                price.GetComponent<Text>().text = IDToSkin.IDToPrice(id).ToString();
                price.GetComponent<Text>().font = usedfont;
                price.GetComponent<Text>().fontSize = 84;
                price.GetComponent<Text>().resizeTextForBestFit = false;
                price.GetComponent<Text>().resizeTextMaxSize = 200;
                price.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;

                // The price sits 200 units below the skin's centre in a 200 by 100 box.
                price.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -200);
                price.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);

            }
        }



    }

    /// <summary>
    /// Refreshes the large preview of the equipped skin using the same sprite and tint lookups as
    /// the buttons.
    /// </summary>
    public void UpdateCurrentSkin()
    {
        _currentSkin.GetComponent<Image>().color = IDToSkin.IDToColor(SaveLoad.data.currentSkinID);
        _currentSkin.GetComponent<Image>().sprite = IDToSkin.IDToSprite(SaveLoad.data.currentSkinID);
        _currentSkin.GetComponent<Image>().preserveAspect = true;
    }
}
