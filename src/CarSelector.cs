/*
 * Acts as the scene's car-selection hub. Awake publishes the instance in the static inst.
 * SetNumber writes the chosen number to GlobalObserver and pushes it to every CarToogle so each
 * one updates its look. A coroutine hands scene loading to a scene named Preloader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelector : MonoBehaviour
{
    public static CarSelector inst;

    public List<CarToogle> Toogles;

    /// <summary>
    /// Backed by the "Number" PlayerPrefs key; reading it when the key is absent stores 0 first.
    /// </summary>
    public int StartNumber
    {
        get
        {
            if (PlayerPrefs.HasKey("Number"))
            {
                return PlayerPrefs.GetInt("Number");
            }else
            {
                PlayerPrefs.SetInt("Number",0);
                return 0;
            }
        }
        set
        {
            PlayerPrefs.SetInt("Number", value);
        }
    }
    void Awake()
    {
        inst = this;
    }
    // Use this for initialization
    void Start()
    {        
        SetNumber(0);
    }

    public void SetNumber(int number)
    {
        GlobalObserver.inst.carNumber = number;
        foreach (CarToogle toogle in Toogles)
        {
            toogle.SetCar(number);
        }
    }

    #region scenes load

    public GameObject LoadWindow;
    public Image loadingBar;
    public bool isLoading;
    /// <summary>
    /// Must run through StartCoroutine; it records the target name before loading Preloader.
    /// </summary>
    public IEnumerator LoadScenesEnumerator(string level)
    {
        yield return new WaitForEndOfFrame();
        GlobalObserver.inst.NameScenes = level;
        SceneManager.LoadScene("Preloader");
    }
    #endregion
}
