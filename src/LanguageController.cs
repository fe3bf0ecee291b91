/*
 * Looks up UI strings in a static table where each Trans pairs a code with two texts. Index 0 is
 * used when the system language is Russian, and index 1 for every other language.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour {

    public static Trans[] translations = {
        new Trans("unity_failed", new[] { "Не удалось загрузить видео. Проверьте соединение с интернетом",
            "Failed to load the video. Check internet connection" }),

        new Trans("share", new[] { " ", " "}),
        new Trans("app_name", new[] { " ", " "}),

        new Trans("tutor1", new[] { "Запусти двигатель", "Start engine"}),
        new Trans("tutor2", new[] { "Включи передачу", "Get into gear"}),
        new Trans("tutor3", new[] { "Жми на газ!", "Go!"}),

        new Trans("video", new[] { "Открыть новый элемент за просмотр рекламы?",
            "Open new element for viewing ads?"}),
        new Trans("yes", new[] { "Да", "Yes" })

    };

    public class Trans
    {
        public string code;
        public string[] val; 

        public Trans(string code, string[] val)
        {
            this.code = code;
            this.val = val;
        }
    }

    /// <summary>
    /// The linear scan returns the first entry whose code matches exactly, so later entries with a
    /// duplicate code are never reached.
    /// </summary>
    public static string GetString(string s)
    {
        for (int i = 0; i < translations.Length; i++)
        {
            if (translations[i].code == s)
            {
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    return translations[i].val[0];
                }
                else
                {
                    return translations[i].val[1];
                }
            }
        }
        // An unknown code comes back unchanged, so GetString("missing") returns "missing".
        return s;
    }
}
