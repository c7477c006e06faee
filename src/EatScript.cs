/*
 * Places topping sprites where the player clicks once a topping has been picked. ToppinSelect,
 * given a 1-based choice, stores the sprite index and arms placement; each later click inside the
 * area clones topping1 there with that sprite, a random size and spin, under ToppingParent, then
 * raises ActionDownEvent.
 */
using UnityEngine;
using DG.Tweening;
[RequireComponent(typeof(BoxCollider))]

public class EatScript : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public Sprite[] sprite1;
    public Sprite[] sprite2;
    public Sprite[] sprite3;

    public GameObject topping1;
    public GameObject[] topping2;
    public GameObject[] topping3;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    private bool toppingChosen;
    int toppingIndex;
    // Start is called before the first frame update
    void Start()
    {
        DOTween.Init();
    }
    public void ToppinSelect(int select)
    {
        // Converts the 1-based choice to a 0-based index into sprite1; e.g. 3 selects sprite1[2].
        toppingIndex = select - 1;
        toppingChosen = true;
        Debug.Log("Started Bool");
        GameObject.Find("Click1").GetComponent<AudioSource>().Play();

    }

    void OnMouseDown()
    {


        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Clicks count only within 4 units of the world origin on x and y, bounds excluded.
        if (offset.x < 4 && offset.x > -4 && offset.y < 4 && offset.y > -4)
        {
            Debug.Log("Started Eating");

            if (toppingChosen == true)
            {
                GameObject topping = Instantiate(topping1, new Vector3(offset.x, offset.y, 0.0f), Quaternion.identity);
                // toppingIndex must be below sprite1.Length or this throws.
                topping.GetComponent<SpriteRenderer>().sprite = sprite1[toppingIndex];
                // A random final spin of 45 to 350 degrees and a uniform scale of 0.3 to 0.5 make
                // each placed topping look different.
                float angle = Random.Range(45f, 350f);
                float scale = Random.Range(0.3f,0.5f);
                topping.transform.DOScale(new Vector3(scale, scale, 0.5f), 0.2f).SetEase(Ease.OutBounce);
                topping.transform.DORotate(new Vector3(0, 0, angle), 0.3f, RotateMode.Fast).SetEase(Ease.InOutCirc);
                // Needs scene objects named ToppingParent and Click2; GameObject.Find returns null
                // otherwise and this line throws.
                topping.transform.parent = GameObject.Find("ToppingParent").transform;

                Debug.Log("Started Toppings");
                GameObject.Find("Click2").GetComponent<AudioSource>().Play();
            }

        }
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
}
