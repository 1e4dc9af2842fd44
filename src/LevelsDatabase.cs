/*
 * Reads the level definitions from an XML TextAsset when the component awakes and keeps them as
 * LevelData components in _levels. Each level element becomes its own GameObject, named after its
 * index and parented under one shared container object. Its child elements are copied into fields
 * by tag name. The list keeps document order, which LevelSelectorUI follows when laying out its
 * circles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;

public class LevelsDatabase : MonoBehaviour
{
    /// <summary>
    /// Filled once in Awake, with entries in the order the level elements appear in the XML.
    /// </summary>
    public List<LevelData> _levels = new List<LevelData>();

    public TextAsset xml;

    // Use this for initialization
    void Awake ()
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xml.text);

        // GetElementsByTagName finds level elements at any depth of the document.
        XmlNodeList levelsList = xmlDoc.GetElementsByTagName("level");
        GameObject levelContainer = new GameObject();

        foreach (XmlNode level in levelsList)
        {
            // Tags not matched by the switch are ignored, and a missing tag leaves that field at
            // LevelData's own default. A non-numeric value makes Convert.ToInt32 throw, which
            // stops the remaining levels from loading.
            LevelData tempData = new GameObject().AddComponent<LevelData>();

            foreach (XmlNode data in level.ChildNodes)
            {
                switch (data.Name)
                {
                    case "index":
                        tempData.levelIndex = Convert.ToInt32(data.InnerText);
                        break;
                    case "score":
                        tempData.scoreToNextLevel = Convert.ToInt32(data.InnerText);
                        break;
                    case "slidingCircleLuck":
                        tempData.slidingCircleLuck = Convert.ToInt32(data.InnerText);
                        break;
                    case "colorCircle":
                        tempData.colorCircle = IDToSkin.hexToColor(data.InnerText);
                        break;
                    case "colorRotateIndicator":
                        tempData.colorRotateIndicator = IDToSkin.hexToColor(data.InnerText);
                        break;
                    case "sizeDivisor":
                        tempData.sizeDivisor = Convert.ToInt32(data.InnerText);
                        break;
                    case "sizeOffset":
                        // Parsed with the invariant culture so a value like 0.5 reads the same on
                        // devices whose locale uses a decimal comma.
                        tempData.sizeOffset = float.Parse(data.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "speedDivisor":
                        tempData.speedDivisor = Convert.ToInt32(data.InnerText);
                        break;
                    case "speedOffset":
                        tempData.speedOffset = Convert.ToInt32(data.InnerText);
                        break;
                    case "minRange":
                        tempData.minRange = Convert.ToInt32(data.InnerText);
                        break;
                    case "maxRange":
                        tempData.maxRange = Convert.ToInt32(data.InnerText);
                        break;
                }
            }
            
            // Naming happens after all fields are read so the name carries the parsed index, for
            // example "Level 3".
            tempData.gameObject.name = "Level " + tempData.levelIndex;
            tempData.transform.parent = levelContainer.transform;
            _levels.Add(tempData);

        }



    }



}
