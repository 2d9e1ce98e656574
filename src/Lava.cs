/*
 * Adds one point to the LogicScript score each time a collider on layer 3 enters this trigger. The
 * LogicScript is found in Start by the Logic tag.
 */
using UnityEngine;

public class Lava : MonoBehaviour
{
    public LogicScript logic;
    private Runaway runaway;

    // Start is called before the first frame update
    void Start()
    {
        runaway = GameObject.FindGameObjectWithTag("Animal").GetComponent<Runaway>();
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    private void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 3)
        {
            logic.AddScore(1);
        }

    }
}
