/*
 * Runs a boss with 100 hp that attacks every 3 seconds of real time. It loses hp when the object
 * named Sword enters its trigger, taking that sword's GetDamage value.
 */
using UnityEngine;

public class DepressionBoss : MonoBehaviour {

    public int hp;
    private float timetowait;

    GameObject puddle;
    GameObject shriek;

    void Start () {
        hp = 100;
        timetowait = 0;
	}
	
	void Update () {
        if (Time.realtimeSinceStartup >= timetowait)
        {
            Attack();

            // Scheduling from realtimeSinceStartup keeps the 3-second cadence independent of
            // Time.timeScale.
            timetowait = Time.realtimeSinceStartup + 3;
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Sword")
        {
            BossDamaged(col.GetComponent<Sword_1>().GetDamage());
        }
    }

    void BossDamaged(int damage)
    {
        // At the sword's 25 per hit, 100 hp reaches 0 on the fourth hit, which destroys the boss.
        hp -= damage;
        if (hp <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        Destroy(gameObject);
    }

    void Attack()
    {
        int i = 0;
        if (hp < 25)
        {
            i = Mathf.RoundToInt(Random.Range(0f, 3f));
        }
        else if (hp < 50)
        {
            i = Mathf.RoundToInt(Random.Range(0f, 2f));
        }
        else if (hp < 75)
        {
            i = Mathf.RoundToInt(Random.Range(0f, 1f));
        }

        Debug.Log(i);

        i = 3;

        // Case 2 drops a puddle 3.2 below the boss, starting at zero width; case 3 sends a shriek
        // from 2.5 lower and 1 back.
        switch (i)
		{
	        case 0:
	        case 1:
		        break;
	        case 2:
                puddle = (GameObject)Instantiate(Resources.Load("Puddle"));
                puddle.transform.position = transform.position - new Vector3(0f, 3.2f, 0f);
                puddle.transform.localScale = new Vector3(0, .1f, 0);
		        break;
	        case 3:
		        shriek = (GameObject)Instantiate(Resources.Load("Shriek"));
		        shriek.transform.position = transform.position - new Vector3(0f, 2.5f, 1f);
		        break;
		}
    }
}
