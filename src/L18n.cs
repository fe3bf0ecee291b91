/*
 * Sets the attached Text once at Start from Localization by key.
 */
using UnityEngine;
using UnityEngine.UI;

public class L18n : MonoBehaviour
{

    public string key;

    void Start()
    {
        
        GetComponent<Text>().text = Localization.inst.GetString(key);
        
    }

    void Update()
    {

    }
}
