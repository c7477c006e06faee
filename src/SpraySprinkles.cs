/*
 * Scatters sprinkles when the player clicks a 2D collider while GameManager's TopingActive is set.
 * Each accepted click instantiates maxPInsAtOnce copies of the prefab at a random x within ±1.3 on
 * the hit's y, then tags them, parents them, grows them and tweens each to a random y.
 */
using DG.Tweening;
using UnityEngine;

public class SpraySprinkles : MonoBehaviour
{
    public GameObject prefabSprikle;
    public GameObject sprinklesParent;
    public string TagName;
    public int maxPInsAtOnce;
    private float minMass = 1f;
    private float maxMass = 1.6f;


    private bool clickable = true;

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.TopingActive && clickable)
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Input.GetMouseButtonDown(0))
            {
                // The ray starts at the pointer's world point and points along +z, so it finds 2D
                // colliders under the pointer.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),
                    Vector3.forward);
                if (hit.collider != null)
                {
                    clickable = false;

                    for (int i = 0; i < maxPInsAtOnce; i++)
                    {
                        var xPos = Random.Range(-1.3f, 1.3f);
                        var sprinkle = Instantiate(prefabSprikle, new Vector3(xPos, hit.point.y), Quaternion.identity);
                        sprinkle.GetComponent<SpriteRenderer>().tag = TagName;

                        sprinkle.transform.SetParent(sprinklesParent.transform);
                        sprinkle.transform.DOScale(Random.Range(0.3f, 0.5f), 0.3f);
                        // Above 2.85 the target range is fixed at 0.85 to 2.85; otherwise it runs
                        // from 0.7 up to the click height, so a click at y 1.5 lands each sprinkle
                        // between 0.7 and 1.5.
                        if (mousePos.y > 2.85f)
                        {
                            sprinkle.transform.DOMoveY(Random.Range(0.85f, 2.85f), 1f);
                        }
                        else
                        {
                            sprinkle.transform.DOMoveY(Random.Range(0.7f, mousePos.y), 1f);
                        }

                        SoundManager.PlaySfx("chime");
                        GameObject.Find("Hands").GetComponent<SpriteRenderer>().enabled = false;
                        if (i == maxPInsAtOnce - 1)
                        {
                            clickable = true;
                        }
                    }
                }
            }
        }
    }
}
