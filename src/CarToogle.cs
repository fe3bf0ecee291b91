/*
 * Drives one car button in the selection list. Its lock state persists in PlayerPrefs under the
 * GameObject's name. A click either buys the car with GlobalObserver cash or selects it.
 * CarSelector.SetNumber then calls SetCar on every toggle, so the toggle whose number matches
 * shows as selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarToogle : MonoBehaviour
{    
    public ToogleStatus status;
        
    public int number;
    public int UnlockPrice;
    public Text UnlockText;

    public GameObject SelectedObject;

    public GameObject LockObject;

    // Use this for initialization
    void Start()
    {
        
        Unlock();
               
        UnlockText.text = UnlockPrice.ToString();
        GetComponent<Button>().onClick.AddListener(() => {
            // A click on a locked car never selects it: the car is bought when cash covers
            // UnlockPrice, otherwise PopUpMony opens with the "ShowAdDescSpec" text key.
            if (status == ToogleStatus.@lock)
            {
                if (GlobalObserver.inst.Cash >= UnlockPrice)
                {
                    GlobalObserver.inst.Cash -= UnlockPrice;
                    status = ToogleStatus.idle;
                    PlayerPrefs.SetInt(gameObject.name, 1);
                    Unlock();
                    SoundController.Instance.Play("unlock");
                }
                else
                {
                    PopUpMony.inst.Init(gameObject.name, "ShowAdDescSpec");
                    
                }

                return;
            }
               

            SoundController.Instance.Play("Select");
            status = ToogleStatus.selected;
            
            CarSelector.inst.SetNumber(number);
        });
    }

    public void SetCar(int actualNumber)
    {
        if (actualNumber != number)
        {
            // Passing the current lock flag keeps a locked car locked while clearing its
            // highlight.
            NotSelect(status == ToogleStatus.@lock);
        }
        else
        {
            Select();
        }       
    }

    void NotSelect(bool isLock = false)
    {
        SelectedObject.SetActive(false);        
        status = isLock ? ToogleStatus.@lock : ToogleStatus.idle;
        LockObject.SetActive(isLock);
    }

    public void Unlock()
    {        
        // The Inspector-set status is only the default for a first run; a saved value of 0 means
        // locked, and any other value means unlocked.
        bool isLock = status == ToogleStatus.@lock;

        if (PlayerPrefs.HasKey(gameObject.name))
        {
            int i = PlayerPrefs.GetInt(gameObject.name);
            isLock = i == 0;
        }else
        {
            PlayerPrefs.SetInt(gameObject.name, isLock ? 0 : 1);
        }
        
        // Example: a saved 1 with number 0 gives selected with the highlight on, while a saved 1
        // with number 3 gives idle.
        status = isLock ? ToogleStatus.@lock : (number == 0 ? ToogleStatus.selected : ToogleStatus.idle);
        LockObject.SetActive(isLock);
        SelectedObject.SetActive(status == ToogleStatus.selected);

    }


    void Select()
    {
        if(status == ToogleStatus.@lock)
        {
            Debug.LogError(" Logickal Error, car is locking");
            SelectedObject.SetActive(false);
            status = ToogleStatus.@lock;
        }
        status = ToogleStatus.selected;
        SelectedObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
