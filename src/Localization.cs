/*
 * Keeps a singleton dictionary mapping text keys to an English and a Russian body, filled in the
 * constructor when inst is first created. GetString picks the body from the device's system
 * language through GetLanguage. Each lookup therefore follows the device setting at call time
 * rather than a stored choice.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
    public static Localization inst = new Localization();

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so a duplicate entry here makes creating the static
    /// inst fail and every use of Localization throw.
    /// </summary>
    public Localization()
    {
        LocalizationDict = new Dictionary<string, StrFormat>();
        LocalizationDict.Add("ShowAdDesc", new StrFormat
        {
            EngBody = "Open new element for viewing ads?",
            RuBody = "Открыть новый элемент после просмотра рекламы?"
        });
        LocalizationDict.Add("ShowAdDescSpec", new StrFormat
        {
            EngBody = "Not enough coins. Watch ads and get 100 coins?",
            RuBody = "Не хватает монет. Посмотреть видео и получить 100 монет?"
        });
        LocalizationDict.Add("ShowAdDescSpecPlus", new StrFormat
        {
            EngBody = "Watch ads and get 100 coins?",
            RuBody = " Посмотреть видео и получить 100 монет?"
        });
        LocalizationDict.Add("do", new StrFormat
        {
            EngBody = "Yes",
            RuBody = "Да"
        });
        LocalizationDict.Add("loading", new StrFormat
        {
            EngBody = "Loading...",
            RuBody = "Загрузка.."
        });
        LocalizationDict.Add("close", new StrFormat
        {
            EngBody = "No",
            RuBody = "Нет"
        });
        
        LocalizationDict.Add("ErrAds", new StrFormat
        {
            EngBody = "Failed to load the video. Check internet connection",
            RuBody = "Ошибка при загрузке видео. Проверьте интернет соединение"
        });
        LocalizationDict.Add("PrivPolice", new StrFormat
        {
            EngBody = "Privacy Policy",
            RuBody = "Политика Конфеденциальности"
        });
        LocalizationDict.Add("share", new StrFormat
        {
            EngBody = "Share",
            RuBody = "Поделиться"
        });
        LocalizationDict.Add("appName", new StrFormat
        {
            EngBody = "Driving Car Simulator ",
            RuBody = "Driving Car Simulator "
        });
        LocalizationDict.Add("shake", new StrFormat
        {
            EngBody = "Shake!!!",
            RuBody = "Потряси!!!"
        });
    }


    public Dictionary<string, StrFormat> LocalizationDict;

    /// <summary>
    /// A plain holder for the two bodies; either one stays null if an entry leaves it unset.
    /// </summary>
    public class StrFormat
    {
        public string EngBody;
        public string RuBody;
    }

   

    /// <summary>
    /// Ukrainian also maps to the Russian texts. The system language is logged on every call,
    /// including each GetString lookup.
    /// </summary>
    public stringFormatLang GetLanguage()
    {
        SystemLanguage lang = Application.systemLanguage;
        Debug.Log(lang);
        if (lang == SystemLanguage.Russian
            || lang == SystemLanguage.Ukrainian
            )
            return stringFormatLang.Russian;
        else
            return stringFormatLang.English;
    }

    public string GetString(string key)
    {
        // A missing key yields the literal "parse error" instead of throwing or returning the key.
        string result = "parse error";

        if (LocalizationDict.ContainsKey(key))
        {
            // Example: on a German system GetLanguage returns English, so GetString("close") gives
            // "No".
            if (GetLanguage() == stringFormatLang.English)
            {
                result = LocalizationDict[key].EngBody;
            }
            else
            {
                result = LocalizationDict[key].RuBody;
            }
        }

        return result;
    }
}
