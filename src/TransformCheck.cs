/*
 * Keeps the player's current effect and restores the default scene when the effect's time runs
 * out. Pickups set currentEffect and effectTimer. Update counts the timer down, and on a frame
 * where it sits at exactly zero with an effect still active, it puts back this component's default
 * sprites, textures, colours, speed and gravity. That frame also spawns the flash and sound
 * prefabs at the camera, clears the score bonus and sets the effect to "none". While currentEffect
 * is "dead", nothing here changes.
 */
using UnityEngine;

public class TransformCheck : MonoBehaviour
{
    public Sprite sunSprite;
    public Sprite skySprite;
    public Texture mountainsTexture;
    public Texture hillsTexture;
    public Texture backgroundTexture;
    public Texture foregroundTexture;
    public Vector4 skyColor;
    public Vector4 filterColor;
    public float moveSpeed;
    /// <summary>
    /// Read each frame by TransformChangeTexture and written by pickups. "none" means the defaults
    /// are shown, and "dead" freezes both this script and the texture swappers.
    /// </summary>
    public string currentEffect = "none";
    private GameObject env;
    private GameObject sun;
    private GameObject sky;
    private GameObject mountains;
    private GameObject hills;
    private GameObject background;
    private GameObject foreground;
    private GameObject filter;
    private Transform cam;
    /// <summary>
    /// Also read by every pickup in its Start, so pickups and the reset share the same flash and
    /// sound.
    /// </summary>
    public GameObject flashPrefab;
    public GameObject transitionSFXPrefab;
    /// <summary>
    /// Seconds left on the current effect, written by the pickup that started it.
    /// </summary>
    public float effectTimer;

    // Start is called before the first frame update
    void Start()
    {
        env = GameObject.Find("Environment");
        sun = env.transform.Find("Sun").gameObject;
        sky = env.transform.Find("Sky").gameObject;
        mountains = env.transform.Find("Mountains").gameObject;
        hills = env.transform.Find("Hills").gameObject;
        background = env.transform.Find("Background").gameObject;
        foreground = env.transform.Find("Foreground").gameObject;
        filter = env.transform.Find("Filter").gameObject;
        cam = GameObject.Find("Main Camera").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentEffect != "dead")
        {
            // The reset runs on the frame after the clamp, not when the timer crosses zero. With
            // 0.05 left and a 0.1 s frame, the timer goes to -0.05, then to 0 on the next frame,
            // and the reset runs on the frame after that.
            if(effectTimer>0)
            {
                effectTimer-=Time.deltaTime;
            }
            else if(effectTimer<0)
            {
                effectTimer=0;
            }
            else if(currentEffect != "none")
            {
                // Setting currentEffect to "none" at the end makes this branch run once per
                // expiry, because on later frames the timer stays 0 and the effect is "none".
                GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().bonus = false;
                sun.GetComponent<SpriteRenderer>().sprite = sunSprite;
                sky.GetComponent<SpriteRenderer>().sprite = skySprite;
                mountains.GetComponent<MeshRenderer>().material.SetTexture(0, mountainsTexture);
                hills.GetComponent<MeshRenderer>().material.SetTexture(0, hillsTexture);
                background.GetComponent<MeshRenderer>().material.SetTexture(0, backgroundTexture);
                foreground.GetComponent<MeshRenderer>().material.SetTexture(0, foregroundTexture);
                this.GetComponent<jumpcontroller>().moveSpeed = moveSpeed;
                // 1.5 is the same gravity a pickup sets when it has no speed of its own.
                this.GetComponent<Rigidbody2D>().gravityScale=1.5f;
                sky.GetComponent<SpriteRenderer>().color = skyColor;
                // z -9 places both spawned objects in front of the scene layers at the camera's
                // current x and y.
                Instantiate(flashPrefab, new Vector3(cam.position.x,cam.position.y,-9), Quaternion.identity);
                Instantiate(transitionSFXPrefab, new Vector3(cam.position.x,cam.position.y,-9), Quaternion.identity);
                filter.GetComponent<SpriteRenderer>().color = filterColor;
                currentEffect = "none";
            }
        }
    }
}
