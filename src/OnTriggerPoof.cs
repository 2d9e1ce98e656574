using UnityEngine;
using UnityEngine.VFX;

/// <summary>
/// Kills the animal with a smoke effect and sound when something tagged weaponTag touches it while
/// it is not parented.
/// </summary>
public class OnTriggerPoof : MonoBehaviour
{
	public GameObject smokePrefab;
	VisualEffectAsset smokeParticles;
	public GameObject animal;
    public AudioSource source;
    public AudioClip clip;
    public string weaponTag;
    public bool isDead;
	// Start is called before the first frame update
	void Awake()
	{
        source = GameObject.FindGameObjectWithTag("AnimalContainer").GetComponent<AudioSource>();
		// Takes the effect's asset from the prefab, which is then hidden so later copies start
		// inactive.
		smokeParticles = smokePrefab.GetComponent<VisualEffect>().visualEffectAsset;
		//this is where u hide the smoke
		smokePrefab.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update()
	{

	}
	void OnTriggerEnter(Collider other)
	{
        if (other.CompareTag(weaponTag))
        {
            // Only a free animal dies; one held under the container has a parent and is ignored.
            if (transform.parent == null)
            {
                // gives it a constant position to fire specifically at.
                GameObject smoke = Instantiate(smokePrefab, animal.transform.position, Quaternion.identity);
                smoke.transform.position = animal.transform.position;
                //activates the smoke prefab.
                smoke.gameObject.SetActive(true);
                smoke.GetComponent<VisualEffect>().Play();
                //deactivates the animal
                isDead = true;
                animal.SetActive(false);

                source.PlayOneShot(clip);
            }
        }
    }
}
