using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hooks up buttons that already exist as children instead of creating them.
/// </summary>
public class HBXXX_ScrollGenrator1 : MonoBehaviour
{

    public GameObject ScriptObject;
    public string methodName;
    int length;
    int a;
    int previous;
    void Start()
    {
        if (this.gameObject.transform.childCount >= 0)
        {
            do
            {
                // a is incremented before use, so child 0 never gets a listener; child indexes 1
                // upward are sent as-is.
                a++;
                // The loop runs once more than there are children, so this bound check avoids an
                // out-of-range GetChild.
                if (a < this.gameObject.transform.childCount)
                {
                    GameObject newButton = this.gameObject.transform.GetChild(a).gameObject;
                    Button btn = newButton.GetComponent<Button>();
                    int temp = a;
                    newButton.GetComponent<Button>().onClick.AddListener(() => { ButtonClick(temp); });
                }
            } while (a < this.gameObject.transform.childCount);
        }
    }

    public void ButtonClick(int val)
    {
        ScriptObject.SendMessage(methodName, val);
    }

    private void CompleteMask()
    {
        print("Mask Done");
    }
}
