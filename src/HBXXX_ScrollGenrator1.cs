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
    int childIndex;
    int previous;
    void Start()
    {
        if (this.gameObject.transform.childCount >= 0)
        {
            do
            {
                // Child indexes are sent as-is, from 0. With no children the loop still runs once,
                // so this bound check avoids an out-of-range GetChild.
                if (childIndex < this.gameObject.transform.childCount)
                {
                    GameObject newButton = this.gameObject.transform.GetChild(childIndex).gameObject;
                    int index = childIndex;
                    newButton.GetComponent<Button>().onClick.AddListener(() => { ButtonClick(index); });
                }
                childIndex++;
            } while (childIndex < this.gameObject.transform.childCount);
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
