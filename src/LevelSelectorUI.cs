/*
 * Builds the level-selection strip: a marker for the current level plus one clickable circle for
 * every other level in LevelsDatabase, each coloured and numbered from its LevelData. Build needs
 * the level list and the saved player data to be loaded, and it ends with a toggle so the list
 * starts hidden. Tapping the current-level marker shows or hides the list. Tapping another circle
 * saves that level as current and reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelectorUI : MonoBehaviour
{
    public GameObject _currentLevelUI;
    public GameObject _levelUi;
    public GameObject _mainUI;

    /// <summary>
    /// Holds every object the selector shows or hides, with the current-level marker first.
    /// </summary>
    private List<GameObject> _ui = new List<GameObject>();
    private bool isUiDisplay = true;


    public void Build()
    {
        LevelsDatabase levelsDatabase = GetComponent<LevelsDatabase>();

        int currentLevelIndex = SaveLoad.data.currentLevel;

        LevelData currentLevelData = GetComponent<LevelGenerator>().GetLevelData(currentLevelIndex);


        _ui.Add(_currentLevelUI);

        _currentLevelUI.SetActive(true);
        _currentLevelUI.transform.GetChild(0).GetComponent<Image>().color = currentLevelData.colorCircle;
        _currentLevelUI.transform.GetChild(1).GetComponent<Image>().color = currentLevelData.colorCircle;
        _currentLevelUI.transform.GetChild(2).GetComponent<Text>().text = currentLevelIndex.ToString();
        
        Button btn = _currentLevelUI.AddComponent<Button>();
        btn.onClick.AddListener(delegate { ToggleSelector(true); });

        // Counts the skipped entry for the current level so the remaining circles stack without a
        // gap.
        int j = 0;
        
        for (int i = 0; i < levelsDatabase._levels.Count; i++)
        {

            // crée les cercles sur le jeu
            if (levelsDatabase._levels[i].levelIndex != currentLevelIndex)
            {
                GameObject go = Instantiate(_levelUi) as GameObject;
                _ui.Add(go);

                go.transform.SetParent(_mainUI.transform);
                go.transform.localScale = Vector3.one;

                go.GetComponent<RectTransform>().anchorMax = Vector2.one;
                go.GetComponent<RectTransform>().anchorMin = Vector2.one;
                // Circles are anchored to the top-right corner and stacked downward 150 units
                // apart. If the current level sits at list index 1, index 0 goes to y -452, index
                // 1 is skipped and j becomes 1, and index 2 goes to y -602.
                go.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -452 - 150 * (i - j));

                // The level number is copied into a local declared inside the loop, so each
                // listener captures its own number rather than the shared loop variable.
                int levelIndex = levelsDatabase._levels[i].levelIndex;

                go.GetComponent<Image>().color = levelsDatabase._levels[i].colorCircle;
                go.transform.GetChild(0).GetComponent<Text>().text = (levelsDatabase._levels[i].levelIndex).ToString();

                Button btn2 = go.GetComponent<Button>();
                btn2.onClick.AddListener(delegate { LoadLevel(levelIndex); });
            }
            else
            { j++; }

        }


        // isUiDisplay starts true, so this first toggle hides the circles and the marker's second
        // child.
        ToggleSelector();
    }

    private void LoadLevel(int id)
    {
        SaveLoad.data.currentLevel = id;
        SaveLoad.Save();
        // The choice is saved before the active scene reloads, so the next load reads the new
        // currentLevel.
        Initiate.Fade(SceneManager.GetActiveScene().name, IDToSkin.hexToColor("0E6251FF"), 3f);
    }

    public void Hide()
    {
        foreach (GameObject go in _ui)
        {
            go.SetActive(false);
        }
    }

    private void ToggleSelector(bool playSound = false)
    {
        if (playSound)
        {
            GetComponent<SoundManager>().PlaySoundUI();
        }

        isUiDisplay = !isUiDisplay;

        foreach (GameObject go in _ui)
        {
            // The marker itself stays visible and only its second child follows the toggle, so the
            // list can always be reopened.
            if (go == _currentLevelUI)
            { go.transform.GetChild(1).gameObject.SetActive(isUiDisplay); continue; }

            go.SetActive(isUiDisplay);
        }
    }



}
