using UnityEngine;

/// <summary>
/// Spawns waves of target clones under this object while generation is on; clones remove themselves
/// after one to three seconds.
/// </summary>
public class FeiPanManage : MonoBehaviour 
{
	public GameObject target;

	private Transform m_Transform;

	private bool generateControl;

	// Use this for initialization
	void Start () 
	{
		//the parent of instantle clone
		m_Transform = gameObject.GetComponent<Transform>();

	}

	//change control condition
	public void ChangeGenerateControl(bool state)
	{
		generateControl = state;
		
		// Each true call adds another repeating schedule, so it must be paired with a false call
		// before switching on again.
		if(generateControl)
			InvokeRepeating("CreateFeiPan", 1f, 2f);//invoke repeating
		else
			CancelInvoke();//stop invoke function

	}
	// Update is called once per frame
	void Update () 
	{
	
	}

	//create target
	void CreateFeiPan()
	{
		//create a nummber of target
		int num = Random.Range(2, 6);

		// The bound is inclusive, so one wave holds num + 1 targets: three to six, since
		// Random.Range(int, int) excludes its upper bound.
		for(int i = 0; i <= num; i ++)
		{
			//set position
			float x = Random.Range(-4, 7);
			float y = Random.Range(0.8f, 4);
			float z = Random.Range(0.18f, 10);

			//set generate four 
			Vector3 GeneratePosition = new Vector3(x, y, z);

			//instantle and the parent
			GameObject m_GameObject = Instantiate(target, GeneratePosition, Quaternion.identity) as GameObject;
			m_GameObject.GetComponent<Transform>().SetParent(m_Transform);
		
			//destroy them
			Destroy(m_GameObject, Random.Range(1f, 3f));
		}

	}
}
