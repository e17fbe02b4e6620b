/*
 * Shopkeeper that talks before opening the shop. The first interaction plays meetDialogue and sets
 * gm.merchantMet, and later ones pick a random MerchantDialogue. Interact freezes the player, then
 * OpenShop waits until gm.readingText is false before resetting the texture, activating the shop
 * and playing its sound. Texture 0 is shown for smiling lines and texture 1 otherwise and at rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Merchant : Interactable
{
    [TextArea]
    public List<string> meetDialogue = new List<string>();

    public MerchantDialogue[] merchantDialogues;

    public Material merchantMat;
    public Texture[] merchantTextures;

    public GameObject speechBubble;

    public AudioClip openShopSound;
    AudioSource audioS;

    private void OnEnable()
    {
        SetMerchTexture(1);
    }

    void Awake()
    {
        SetMerchTexture(1);
        audioS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The speech bubble hint shows only while the player is nearby and not frozen.
        speechBubble.SetActive(nearPlayer && !gm.freezePlayer);
    }


    public override void Interact()
    {
        gm.freezePlayer = true;
        StartCoroutine(OpenShop());
    }

    void SetMerchTexture(int _texture)
    {
        merchantMat.SetTexture("_MainTex", merchantTextures[_texture]);
    }

    IEnumerator OpenShop()
    {
        if (gm.merchantMet)
        {
            // The integer Random.Range excludes its upper bound, so any entry 0 to Length-1 can be
            // picked.
            int pickDialogue = Random.Range(0, merchantDialogues.Length);
            gm.StartDialogue(merchantDialogues[pickDialogue].dialogue, false);

            if (merchantDialogues[pickDialogue].smiling)
            {
                SetMerchTexture(0);
            } else
            {
                SetMerchTexture(1);

            }
        } else
        {
            gm.StartDialogue(meetDialogue, false);
            gm.merchantMet = true;
            SetMerchTexture(0);
        }
        

        // Holds the shop back until the dialogue has finished.
        yield return new WaitUntil(() => !gm.readingText);



        SetMerchTexture(1);
        gm.merchantShop.SetActive(true);
        audioS.PlayOneShot(openShopSound);
    }

    [System.Serializable]
    public class MerchantDialogue
    {
        [TextArea]
        public List<string> dialogue = new List<string>();
        public bool smiling;

    }
}
