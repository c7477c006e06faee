/*
 * Builds a button list from ItemImageList: one ScrollItemPrefab clone per sprite, parented under
 * SetToChild, showing that sprite on itself or on its first child; a click sends the button's
 * 1-based number to methodName on ScriptObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class HBXXX_ScrollGenrator : MonoBehaviour
{
    public GameObject ScrollItemPrefab;
    public bool IsChildSpriteChange;
    public GameObject SetToChild;
    public Sprite[] ItemImageList;
    public GameObject ScriptObject;
    public string methodName;
    int number;
    int previous;
    void Start()
    {
        // The do-while needs a non-empty list, since its body runs once before the test.
        if (ItemImageList.Length > 0)
        {
            do
            {
                number++;

                GameObject newButton = Instantiate(ScrollItemPrefab);
                newButton.transform.SetParent(SetToChild.transform);
                if (IsChildSpriteChange == true)
                {
                    // number is already incremented, so number - 1 is the 0-based sprite index.
                    newButton.transform.GetChild(0).GetComponent<Image>().sprite = ItemImageList[number - 1];
                }
                else
                {
                    newButton.GetComponent<Image>().sprite = ItemImageList[number - 1];
                    
                }
                
                newButton.GetComponent<RectTransform>().localScale = Vector3.one;
                // Names reuse the first sprite's name, e.g. cake1, cake2, cake3.
                newButton.name = ItemImageList[0].name + number;

                // Copied so each listener keeps its own number; capturing the field would give
                // every button the final count.
                int buttonNumber = number;
                newButton.GetComponent<Button>().onClick.AddListener(() => { ButtonClick(buttonNumber); });

            } while (number < ItemImageList.Length);
        }
    }
    
    public void ButtonClick(int val)
    {
        ScriptObject.SendMessage(methodName, val);
    }
}
