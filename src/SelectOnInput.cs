/*
 * On the first frame with vertical input, gives selectedObject the EventSystem focus and then
 * stops. OnDisable clears the flag so that a later enable can do it once more.
 */
using UnityEngine;
using UnityEngine.EventSystems;
  
public class SelectOnInput : MonoBehaviour  
{  
    public EventSystem eventSystem;  
    public GameObject selectedObject;  
      
    private bool buttonSelected;  
  
    void Start()  
    {  
      
    }  
  
    void Update()  
    {  
        if(Input.GetAxisRaw("Vertical") != 0 && buttonSelected == false)  
        {  
            eventSystem.SetSelectedGameObject(selectedObject);  
            buttonSelected = true;  
        }          
    }  

    void OnDisable()  
    {  
        buttonSelected = false;  
    }  
}  
