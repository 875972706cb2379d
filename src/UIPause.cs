/*
 * Binds the pause screen's help button in Start; a click on the object named "Help Button" asks
 * UIController to open the help panel.
 */
using UnityEngine;

public class UIPause : MonoBehaviour 
{
    public UIEventListener m_helpButtonEL;

    void Start()
    {
        m_helpButtonEL.onClick = ButtonClick;
    }

    void Update()
    {

    }

    void ButtonClick(GameObject go)
    {
        if (go.name == "Help Button")
        {
            UIController.Instance.CreateHelpPanel();
        
        }
    }


}
