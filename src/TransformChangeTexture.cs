/*
 * Applies a per-effect texture and height to this object while the player is under an effect. Each
 * frame it reads the player's TransformCheck.currentEffect; unless it is "dead", it matches the
 * value against "none" and seven effect names. For the match, it writes that effect's texture into
 * the renderer's material and moves the object to that effect's y value. Pickups write
 * currentEffect, and TransformCheck writes it back to "none", so this object follows them without
 * any calls of its own.
 */
using UnityEngine;

public class TransformChangeTexture : MonoBehaviour
{
    /// <summary>
    /// Each texture field pairs with the float below it: while that effect is active, the texture
    /// goes on the material and the float becomes the object's world y.
    /// </summary>
    public Texture normalTexture;
    public float normalYVal;
    public Texture absinthTexture;
    public float absinthYVal;
    public Texture ativanTexture;
    public float ativanYVal;
    public Texture cocaineTexture;
    public float cocaineYVal;
    public Texture methTexture;
    public float methYVal;
    public Texture dmtTexture;
    public float dmtYVal;
    public Texture mjTexture;
    public float mjYVal;
    public Texture pcpTexture;
    public float pcpYVal;

    /// <summary>
    /// Found by name in Start; if no object is named "player" this stays null and every Update
    /// throws a NullReferenceException.
    /// </summary>
    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("player");
    }

    // Update is called once per frame
    void Update()
    {
        // "dead" stops all changes, so the object keeps whatever texture and height it had when
        // the player died.
        if(player.GetComponent<TransformCheck>().currentEffect != "dead")
        {
            // These are separate ifs rather than else-ifs, but currentEffect holds one string, so
            // at most one branch runs; a value not listed here leaves the object as it is.
            if(player.GetComponent<TransformCheck>().currentEffect == "none")
            {
                if(GetComponent<MeshRenderer>().material!=normalTexture || transform.position.y != normalYVal)
                {
                    // Reading .material gives this renderer its own material instance, so writing
                    // texture property 0 does not alter other objects that shared the original
                    // material.
                    GetComponent<MeshRenderer>().material.SetTexture(0, normalTexture);
                    // Only y is replaced: an object at (4, 1, 0) with normalYVal 2.5 moves to (4,
                    // 2.5, 0), keeping its x and z.
                    transform.position = new Vector3(transform.position.x, normalYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "Absinth")
            {
                if(GetComponent<MeshRenderer>().material!=absinthTexture || transform.position.y != absinthYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, absinthTexture);
                    transform.position = new Vector3(transform.position.x, absinthYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "Ativan")
            {
                if(GetComponent<MeshRenderer>().material!=ativanTexture || transform.position.y != ativanYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, ativanTexture);
                    transform.position = new Vector3(transform.position.x, ativanYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "Cocaine")
            {
                if(GetComponent<MeshRenderer>().material!=cocaineTexture || transform.position.y != cocaineYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, cocaineTexture);
                    transform.position = new Vector3(transform.position.x, cocaineYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "Meth")
            {
                if(GetComponent<MeshRenderer>().material!=methTexture || transform.position.y != methYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, methTexture);
                    transform.position = new Vector3(transform.position.x, methYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "DMT")
            {
                if(GetComponent<MeshRenderer>().material!=dmtTexture || transform.position.y != dmtYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, dmtTexture);
                    transform.position = new Vector3(transform.position.x, dmtYVal, transform.position.z);
                }
            }
            if(player.GetComponent<TransformCheck>().currentEffect == "Marijuana")
            {
                if(GetComponent<MeshRenderer>().material!=mjTexture || transform.position.y != mjYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, mjTexture);
                    transform.position = new Vector3(transform.position.x, mjYVal, transform.position.z);
                }
            }
            // A new effect needs its own texture and height fields and a branch here whose string
            // exactly matches the effectName a pickup writes.
            if(player.GetComponent<TransformCheck>().currentEffect == "PCP")
            {
                if(GetComponent<MeshRenderer>().material!=pcpTexture || transform.position.y != pcpYVal)
                {
                    GetComponent<MeshRenderer>().material.SetTexture(0, pcpTexture);
                    transform.position = new Vector3(transform.position.x, pcpYVal, transform.position.z);
                }
            }
        }


    }
}
