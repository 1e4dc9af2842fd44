using UnityEngine;

/// <summary>
/// Loads the save before any other script reads it and sets the scene up from it. Opens the shop
/// and carries out what is picked or bought there.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameState { Loop, Death }

    public GameState _gameState = GameState.Loop;

    public Player player;

    public GameObject tutorialArrow;

    public GameObject shopCanvas;

    void Awake()
    {
        SaveLoad.Load();
        player.gameManager = this;
    }

    void Start()
    {
        SoundManager soundManager = GetComponent<SoundManager>();
        soundManager.enable = SaveLoad.data.soundEnable;
        soundManager.UpdateSkin();

        player.GetComponent<SpriteRenderer>().sprite = IDToSkin.IDToSprite(SaveLoad.data.currentSkinID);

        // Runs in Start, after LevelsDatabase has read the levels in its Awake.
        GetComponent<LevelSelectorUI>().Build();
    }

    public void OpenShop()
    {
        GetComponent<ShopManager>().CreateShop(this, shopCanvas);
    }

    public void DisplayTutorialArrow()
    {
        tutorialArrow.SetActive(true);
    }

    public void HideTutorialArrow()
    {
        tutorialArrow.SetActive(false);
    }

    public void ModifyCurrentSkin(string id)
    {
        SaveLoad.data.currentSkinID = id;
        SaveLoad.Save();

        GetComponent<ShopManager>().UpdateCurrentSkin();
        player.GetComponent<SpriteRenderer>().sprite = IDToSkin.IDToSprite(id);
    }

    /// <summary>
    /// Buys the skin when the money covers its price, then rebuilds the shop to show it owned.
    /// </summary>
    public void AddUnlockedId(string id)
    {
        int price = IDToSkin.IDToPrice(id);
        if (SaveLoad.data.money < price)
            return;

        SaveLoad.data.money -= price;
        SaveLoad.data.unlockedSkinsId.Add(id);
        SaveLoad.Save();

        OpenShop();
    }
}
