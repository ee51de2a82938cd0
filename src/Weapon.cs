using UnityEngine;

public class Weapon : MonoBehaviour 
{
	private RaycastHit hit;
	private Ray ray;
	private Transform m_Transform;
	private LineRenderer m_LineRenderer;

	/// <summary>
	/// Index 1 is the fire sound and index 2 the destroy sound, so at least three AudioSources must
	/// sit on this object.
	/// </summary>
	private AudioSource[] m_AudioSource;

	private bool moveBility;

	private UIManager m_UIManager;

	void Start () 
	{
		m_AudioSource = gameObject.GetComponents<AudioSource>();

		//get parent transform 
		m_Transform = GameObject.Find("hand and gun").GetComponent<Transform>();

		//get line
		m_LineRenderer = m_Transform.FindChild("Pointer").gameObject.GetComponent<LineRenderer>();

		m_UIManager = GameObject.Find("UI").GetComponent<UIManager>();
	}

	public void MoveBility(bool state)
	{
		moveBility = state;
	}

	// Update is called once per frame
	void Update () 
	{
		if(moveBility)
		{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(ray, out hit))//if cast a ray
		{
			//rotate gun
			m_Transform.LookAt(hit.point);


			//a ray
			Debug.DrawLine(m_Transform.position, hit.point, Color.red);

			//two point
			m_LineRenderer.SetPosition(0, m_Transform.FindChild("Pointer").position);
			m_LineRenderer.SetPosition(1, hit.point);

			// Clicks are only counted when the ray hits some collider; a click into empty space
			// counts neither as a hit nor a miss.
			if(Input.GetMouseButtonDown(0))
			{
				//play gun fire sound
				m_AudioSource[1].Play();

				// Any collider without the Target tag counts as a miss, including the scenery.
				if(hit.collider.tag == "Target")//if shoot target
				{
					//add score
					m_UIManager.AddScore();

					//change the collider weight
					Transform m_Target = hit.collider.gameObject.GetComponent<Transform>().parent;

					//get every component in parent
					Transform[] m_Transforms = m_Target.GetComponentsInChildren<Transform>();

					//add rigidbody to make it fall
					foreach(Transform t in m_Transforms)
					{
						// Adding rigidbodies to every piece lets the disc fall apart; a second hit
						// within the three seconds adds duplicates and scores again.
						t.gameObject.AddComponent<Rigidbody>();
					}

					//into 3 seconds destroy first
					Destroy(m_Target.gameObject, 3.0f);

					//play destroy sound
					m_AudioSource[2].Play();

				}
				else 
				{
					//minus score
					m_UIManager.MinusScore();

				}
			}
		}
		else 
		{
			Debug.Log("out of Mesh Collider");
		}

		}

	}
}
