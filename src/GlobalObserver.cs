/*
 * Process-wide shared state, created eagerly as a plain object: the chosen car number, the scene
 * name to load, and cash persisted in PlayerPrefs.
 */
using UnityEngine;
public class GlobalObserver
{
    public static GlobalObserver inst = new GlobalObserver();
    public int carNumber;
    public int bearNumber = 1;
    /// <summary>
    /// Not cached: every get and set goes to PlayerPrefs.
    /// </summary>
    public int Cash
    {
        get
        {
            if (PlayerPrefs.HasKey("cash"))
            {
                return PlayerPrefs.GetInt("cash");
            }
            else
            {                
                PlayerPrefs.SetInt("cash", 0);
                return 0;
            }
        }
        set
        {
            PlayerPrefs.SetInt("cash", value);
        }
    }
    
    public string NameScenes = "city1";
}
