using UnityEngine;

/// <summary>
/// Expanding puddle that attaches a health drain to the player on entry and lasts fifteen seconds.
/// </summary>
public class PuddleAttack : MonoBehaviour {

    public float damage;
    public float duration;
    GameObject player;

    void Start () {
        player = GameObject.Find("PlayerMain");
        damage = 6;
        duration = Time.time + 15;
        transform.localScale = new Vector3(0, .1f, 0);
    }

    void Update()
    {
        // Grows at 20 units per second to 32 wide, taking 1.6 seconds.
        transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(32f, .1f, 32f), 20 * Time.deltaTime);

        if (Time.time >= duration)
        {
			// Clears the boss flag so another puddle may spawn, and takes the drain with it.
			Boss_1.puddleState = 0;
            Destroy(gameObject);
            Destroy(player.GetComponent<HealthDebuff>());
        }

        // Moving more than 12 away from the puddle removes the drain.
        if ((transform.position - PlayerScript.playerPos).magnitude > 12)
        {
            Destroy(player.GetComponent<HealthDebuff>());
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "PlayerMain")
        {
            // Only one debuff is added, so re-entering does not stack damage.
            if (!player.GetComponent<HealthDebuff>())
            {
				player.AddComponent<HealthDebuff>();
            }
        }
    }
}
