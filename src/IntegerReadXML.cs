/*
 * Loads a settings XML from Resources and copies each element it finds into the static fields of
 * AdIDs, and into MoreGamesPackageName here. Every setting goes through Read, which takes the
 * first element of that name anywhere in the document; when there is none, Read returns the
 * field's current value, so the default stays. Numbers are parsed with the invariant culture. A
 * value that does not parse throws and stops the remaining assignments, but the fields assigned
 * before it keep their new values.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Reads the ad and game settings from the XML in Resources into AdIDs. An element that the file
/// does not hold keeps the value that AdIDs already has.
/// </summary>
public static class IntegerReadXML
{
    /// <summary>
    /// Stays empty unless a loaded file holds a MoreGamesPackageName element.
    /// </summary>
    public static string MoreGamesPackageName = string.Empty;

    public static void GetAdDetails()
    {
        TextAsset xml = Resources.Load(AdIDs.Resources_XML_FileName) as TextAsset;
        // A missing asset, or one that is not a TextAsset, gives null through the as cast, and
        // then every setting keeps its value.
        if (xml == null)
        {
            Debug.Log("No ad settings in Resources/" + AdIDs.Resources_XML_FileName);
            return;
        }
        XElement root = XDocument.Parse(xml.text).Root;
        CultureInfo inv = CultureInfo.InvariantCulture;
        AdIDs.Admob_ID = Read(root, AdIDs.ADMOB, AdIDs.Admob_ID);
        AdIDs.AppodealKey = Read(root, AdIDs.APPODEAL, AdIDs.AppodealKey);
        AdIDs.XML_Url = Read(root, AdIDs.XML_LINK, AdIDs.XML_Url);
        AdIDs.Backup_XML_Url = Read(root, AdIDs.BACKUP_XML_LINK, AdIDs.Backup_XML_Url);
        // The file can replace its own file name, but the new name only takes effect on a later
        // call.
        AdIDs.Resources_XML_FileName = Read(root, AdIDs.RESOURCES_XML, AdIDs.Resources_XML_FileName);
        AdIDs.Xml_ID = int.Parse(Read(root, AdIDs.XML_ID_PREF, AdIDs.Xml_ID.ToString()), inv);
        AdIDs.IsPortraitGame = bool.Parse(Read(root, AdIDs.IS_PORTRAIT, AdIDs.IsPortraitGame.ToString()));
        AdIDs.NextLevel = Read(root, AdIDs.NEXT_LEVEL, AdIDs.NextLevel);
        AdIDs.NextLevelLoadTime = float.Parse(Read(root, AdIDs.NEXT_LEVEL_LOADTIME, AdIDs.NextLevelLoadTime.ToString(inv)), inv);
        AdIDs.AdDelayTime = int.Parse(Read(root, AdIDs.AD_DELAY_TIME, AdIDs.AdDelayTime.ToString()), inv);
        AdIDs.ClientID = Read(root, AdIDs.PLAYGAMESERVICES_ID, AdIDs.ClientID);
        AdIDs.LeaderBoardID = Read(root, AdIDs.LEADERBOARD_ID, AdIDs.LeaderBoardID);
        AdIDs.GameUrl = Read(root, AdIDs.GAME_URL, AdIDs.GameUrl);
        AdIDs.GameName = Read(root, AdIDs.GAME_NAME, AdIDs.GameName);
        AdIDs.GameCaption = Read(root, AdIDs.GAME_CAPTION, AdIDs.GameCaption);
        AdIDs.IconURL = Read(root, AdIDs.GAME_ICON_URL, AdIDs.IconURL);
        AdIDs.Description = Read(root, AdIDs.GAME_DESCRIPTION, AdIDs.Description);
        AdIDs.GamePackageName = Read(root, AdIDs.GAME_PACKAGE_NAME, AdIDs.GamePackageName);
        AdIDs.GoogleIABKey = Read(root, AdIDs.INAPPBILLING_KEY, AdIDs.GoogleIABKey);
        MoreGamesPackageName = Read(root, "MoreGamesPackageName", MoreGamesPackageName);
    }

    static string Read(XElement root, string key, string current)
    {
        XElement e = root.Descendants(key).FirstOrDefault();
        // An element that is present but empty yields an empty string, not the current value.
        return e == null ? current : e.Value.Trim();
    }
}
