/*
 * Each frame, grows the sprite's fill by 0.01 and restarts it at 0 once it equals 1, and turns
 * Spinner about z at -180 × speed degrees per second.
 */
using UnityEngine;
using GarsaVik.Asset;

public class AnimateFill : MonoBehaviour
{
    public float fillAmount;
    UISprite mSprite;

    public GameObject Spinner;
    public float speed = 0.2f;

    void Awake()
    {
        mSprite = GetComponent<UISprite>();
    }

    void Update()
    {
        if (mSprite.fillAmount != 1)
        {
            mSprite.fillAmount += 0.01f;
        }
        else
        {
            mSprite.fillAmount = 0;
        }

        Spinner.transform.Rotate(new Vector3(0, 0, -180 * Time.deltaTime * speed));
    }
}
