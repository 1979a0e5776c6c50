/*
 * Acts as a pickup that switches the player into a named effect. Start caches the environment
 * layers and the player, and borrows the flash and sound prefabs from the player's TransformCheck.
 * On the first trigger contact from the player or its ground check, it writes effectName and
 * effectTime into TransformCheck. It also swaps the environment visuals, adds points to the score,
 * sets speed and gravity, flashes, and then destroys itself. TransformCheck later undoes the
 * visuals when the timer reaches zero.
 */
using UnityEngine;

public class TransformativeMaterials : MonoBehaviour
{
    public string effectName;
    public float effectTime;
    /// <summary>
    /// Granted to the score once and zeroed after the first pickup.
    /// </summary>
    private int bonusPoints = 50;
    public float bonusMult;
    public Sprite sunSprite;
    public Sprite skySprite;
    public Texture mountainsTexture;
    public Texture hillsTexture;
    public Texture backgroundTexture;
    public Texture foregroundTexture;
    public Vector4 skyColor;
    public Vector4 filterColor;
    public float moveSpeed;
    private GameObject env;
    private GameObject sun;
    private GameObject sky;
    private GameObject mountains;
    private GameObject hills;
    private GameObject background;
    private GameObject foreground;
    private GameObject filter;
    /// <summary>
    /// These are not set in the inspector; Start copies them from the player's TransformCheck.
    /// </summary>
    private GameObject flashPrefab;
    private GameObject transitionSFXPrefab;
    private Transform cam;
    private GameObject player;
    // Set by the first trigger, so the body and its ground-check child touching in the same step
    // apply the pickup once.
    private bool pickedUp;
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
        player = GameObject.Find("player");
        flashPrefab = GameObject.Find("player").GetComponent<TransformCheck>().flashPrefab;
        transitionSFXPrefab = GameObject.Find("player").GetComponent<TransformCheck>().transitionSFXPrefab;
        cam = GameObject.Find("Main Camera").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        // Contact is matched by object name, so only objects named exactly "player" or
        // "Groundcheck" trigger the pickup.
        if(!pickedUp && (col.name == "player" || col.name == "Groundcheck"))
        {
            pickedUp = true;
            player.GetComponent<TransformCheck>().currentEffect = effectName;
            sun.GetComponent<SpriteRenderer>().sprite = sunSprite;
            sky.GetComponent<SpriteRenderer>().sprite = skySprite;
            mountains.GetComponent<MeshRenderer>().material.SetTexture(0, mountainsTexture);
            hills.GetComponent<MeshRenderer>().material.SetTexture(0, hillsTexture);
            background.GetComponent<MeshRenderer>().material.SetTexture(0, backgroundTexture);
            foreground.GetComponent<MeshRenderer>().material.SetTexture(0, foregroundTexture);
            GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().bonusPoints += bonusPoints;
            bonusPoints = 0;
            // A positive moveSpeed also scales gravity: 6 gives 1.5 × 6 / 3 = 3.0, and 3 gives the
            // default 1.5.
            if(moveSpeed > 0)
            {
                player.GetComponent<jumpcontroller>().moveSpeed = moveSpeed;
                player.GetComponent<Rigidbody2D>().gravityScale=1.5f*moveSpeed/3.0f;
            }
            else
            {
                // A zero or negative moveSpeed means the pickup has no speed of its own, so the
                // player's default speed and gravity from TransformCheck are used.
                player.GetComponent<jumpcontroller>().moveSpeed = player.GetComponent<TransformCheck>().moveSpeed;
                player.GetComponent<Rigidbody2D>().gravityScale=1.5f;
            }
            sky.GetComponent<SpriteRenderer>().color = skyColor;
            filter.GetComponent<SpriteRenderer>().color = filterColor;
            Instantiate(flashPrefab, new Vector3(cam.position.x,cam.position.y,-9), Quaternion.identity);
            Instantiate(transitionSFXPrefab, new Vector3(cam.position.x,cam.position.y,-9), Quaternion.identity);
            if(bonusMult>0)
            {
                // The score bonus multiplier is only started when bonusMult is positive; zero
                // leaves the score rate alone.
                GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().BonusTime(bonusMult);
            }
            // With effectTime 0, TransformCheck finds the timer at exactly zero on its next Update
            // and reverts the effect at once.
            player.GetComponent<TransformCheck>().effectTimer = effectTime;
            Destroy(this.gameObject);
        }

    }
}
