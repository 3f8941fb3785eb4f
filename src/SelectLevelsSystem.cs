/*
 * Makes a level button from a label whose text is the level number. The level is open if OpenLevel
 * is set or the previous level's saved flag is 1. Clicking an open level fades to white, and the
 * fader then sends LoadLevel.
 */
using UnityEngine;

public class SelectLevelsSystem : MonoBehaviour {
    public bool OpenLevel = false;

    int Level;

    UILabel Label;

    bool isBuyFull;

	void Start () {
        Label = GetComponent<UILabel>();

        Level = int.Parse(Label.text);

        if (!OpenLevel)
        {
            // For example, level 3 checks the key "Level2". A locked button is drawn at half
            // alpha.
            OpenLevel = PlayerPrefs.GetInt("Level" + (Level - 1), 0) == 1;
            if(!OpenLevel)        
                Label.color = new Color(Label.color.r, Label.color.g, Label.color.b, 0.5f);
        }
	}

    void OnClick()
    {
        if (OpenLevel)
        {
                EasyFader.FadeIn(Color.white, .2f, "LoadLevel", gameObject);
                AudioController.StopAll(1.5f);
        }
    }
    void LoadLevel()
    {
        Application.LoadLevel("Level" + Level);
    }
}
