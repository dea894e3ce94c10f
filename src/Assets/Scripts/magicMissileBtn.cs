/*
 * Fires a projectile with the right mouse button. Pressing arms the shot, and releasing it moves
 * the object to missileOrigen and starts a chain of coroutines that step the object toward the
 * cursor's world point. A separate cooldown coroutine blocks the next shot and toggles the hand
 * animation. The object returns to holder when its flight time runs out or it touches something
 * tagged Enemy or Lava.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class magicMissileBtn : MonoBehaviour
{
    public float missileRange = 2000;
    public float missileSpeed = 50;
    public float missileCooldown = 5;
    public float missileDuration = 2;
    public Transform missileOrigen;
    public Transform holder;
    Transform startPos;
    public Animator magicHand;
    bool isMissileReady = true;
    public Camera cam;

    bool isMissileActive;

    private void OnValidate()
    {
        // For example, with a duration of 3 and a cooldown of 1, the cooldown becomes 3.1.
        if (missileCooldown < missileDuration)
        {
            missileCooldown = missileDuration + 0.1f;
        }
        if (missileDuration < 2)
        {
            missileDuration = 2;
        }
    }

    private void Awake() {
        startPos = transform.Find("righty");
        transform.position = holder.position;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Input.mousePosition;
        if (isMissileActive && Input.GetMouseButtonUp(1))
        {
            isMissileActive = false;
            isMissileReady = false;
            transform.position = missileOrigen.position;
            // Ends any flight chain that is still running, so only the new one moves the object.
            StopAllCoroutines();
            StartCoroutine(missileEffect(0, cam.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, -5))));
            StartCoroutine(MissileCooldown());
        }
        if (isMissileReady && Input.GetMouseButtonDown(1))
        {
            isMissileActive = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemy" || other.tag == "Lava")
        {
            transform.position = holder.position;
        }
    }

    IEnumerator missileEffect(float timeSpent, Vector3 missileTarget)
    {
        if (timeSpent < missileDuration)
        {
            timeSpent += Time.deltaTime;
            // Direction is measured from missileOrigen, not from the current position. Zeroing z
            // keeps the motion in the 2D plane.
            Vector3 direction = (missileTarget - missileOrigen.position).normalized;
            direction.z = 0;
            transform.Translate(direction * missileSpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
            // Each step starts a fresh coroutine and passes on the time spent so far.
            StartCoroutine(missileEffect(timeSpent, missileTarget));
        }
        else
        {
            transform.position = holder.position;
        }
    }

    IEnumerator MissileCooldown()
    {
        magicHand.SetBool("HasMagic", false);
        isMissileReady = false;
        yield return new WaitForSeconds(missileCooldown);
        isMissileReady = true;
        magicHand.SetBool("HasMagic", true);
    }
}
