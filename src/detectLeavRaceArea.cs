using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks the segment between two consecutive control points and puts the car back when it strays
/// further than odchylkaZDrahy from that line.
/// </summary>
public class detectLeavRaceArea : MonoBehaviour 
{

public int colliderSize=200;

public Transform[] ControlPoints;
public Transform CheckPoint1;
public Transform CheckPoint2;
public float odchylkaZDrahy = 50;
public Transform MyCar;

public float c1;
public float sin;

public bool zpet;
public bool ifSprint;

	
	void Awake()
	{
	}

	void Start()
	{
	
	ArrayList points = new ArrayList(GetComponentsInChildren(typeof(Transform)));
	// The first Transform returned is this object's own. Removing it leaves only the children, in
	// hierarchy order.
	points.RemoveAt(0);
	ControlPoints = (Transform[])points.ToArray(typeof(Transform));
		
		for(int i = 0;i<ControlPoints.Length;i++)
		{
			ControlPoints[i].gameObject.AddComponent("detectCollisionEnterCP");
			//send to control points size of collider
			ControlPoints[i].SendMessage("setColliderSice",colliderSize);
		}

		
		// In sprint mode the first segment is the first two points, or the last two when zpet is
		// set. Otherwise the pair is left for checkOnTrack.
		if(ifSprint)
			if(zpet==false)
			{
		CheckPoint1=ControlPoints[0];
		CheckPoint2=ControlPoints[1];
			}
			else
			{
		CheckPoint1= ControlPoints[ControlPoints.Length-1];
		CheckPoint2= ControlPoints[ControlPoints.Length-2];
			}
		// Checks once a second, starting after one second.
		InvokeRepeating("checkOnTrack",1,1);
		
	}
	
	public void checkOnTrack()
	{

		// With no pair set yet, a forward circuit starts on the segment from the last point to the
		// first, the next point ahead; a reverse one (zpet) from the first to the last.
		if(!CheckPoint1)
			if(zpet==false)
			{
		CheckPoint1= ControlPoints[ControlPoints.Length-1];
		CheckPoint2= ControlPoints[0];
			}
			else
			{
		CheckPoint1= ControlPoints[0];
		CheckPoint2= ControlPoints[ControlPoints.Length-1];
			}
			
		//calcul for check on track
		StartCoroutine(JeNaDraze(CheckPoint1.transform, CheckPoint2.transform));
	
	}
	
	public void AttachtTarget(Transform selectedCar)
	{
		
		MyCar = selectedCar.transform;	
		
	}
	
	/// <summary>
	/// Points are matched by name, so names must be unique. Passing the current target moves the
	/// pair one step in the driving direction and wraps at the end of the array.
	/// </summary>
	public void CPKolize(Transform CP)
	{
		// A point passed before the first check still counts: the starting pair is set first.
		if(!CheckPoint1) checkOnTrack();
		if(CP.transform.name == CheckPoint2.transform.name)
		
		if(zpet==false)// check next point
		{
			for(int i = 0;i<ControlPoints.Length;i++)
			{					
				if(i<ControlPoints.Length-1) //if next point isn't last point in array	
				{
				
				if(CheckPoint2.name == ControlPoints[i].name)
					{
					CheckPoint1 = CheckPoint2;
					CheckPoint2 = ControlPoints[i+1];
					break;
					}
				}
				else if(CP.transform.name == ControlPoints[ControlPoints.Length-1].transform.name) // if next point is last point 
				{
				CheckPoint1 = ControlPoints[ControlPoints.Length-1];
				CheckPoint2 = ControlPoints[0];
				}
			}	
		}
		else 
		{
			for(int i = ControlPoints.Length-1;i>=0;i--)
			{
			if(i>0)
			{
				if(CheckPoint2.name == ControlPoints[i].name)
					{
					CheckPoint1 = ControlPoints[i];
					CheckPoint2 = ControlPoints[i-1];
					break;
					}
		
			}
			else if(CP.transform.name == ControlPoints[0].transform.name) // if next point is last point 
				{
				CheckPoint1 = ControlPoints[0];
				CheckPoint2 = ControlPoints[ControlPoints.Length-1];
				}
		
	
			}
		}
	
	
	}
	
	 public IEnumerator JeNaDraze(Transform _a, Transform _b ) 
		{     

		Vector3 bodA=_a.transform.position;
		Vector3 bodB=_b.transform.position;
		Vector3 auto=MyCar.transform.position;
		
		float c = Vector2.Distance(new Vector2(bodA.x, bodA.z), new Vector2(bodB.x , bodB.z));
		float a = Vector2.Distance(new Vector2(MyCar.transform.position.x, MyCar.transform.position.z), new Vector2(bodB.x, bodB.z));
		float b = Vector2.Distance(new Vector2(bodA.x, bodA.z), new Vector2(MyCar.transform.position.x , MyCar.transform.position.z));
		
		// Law of cosines on the ground plane gives the angle at A in degrees. c1 is then the car's
		// perpendicular distance to the line. Example: A at 0,0, B at 10,0 and the car at 5,5 give
		// 45 degrees and c1 = 5.
		float cosA = (b*b+c*c-a*a)/(2*b*c);
		sin=Mathf.Acos(cosA)*180/Mathf.PI;
		
		c1 = Mathf.Sin((sin/180)*Mathf.PI)*b;
		
			if(!(c1<=odchylkaZDrahy))
			{
		// The car returns to CheckPoint1 facing the next point. Its velocity is zeroed only one
		// second later.
		MyCar.transform.position = CheckPoint1.position; 
		transform.root.BroadcastMessage("WhiteOutTrackRestart");
		transform.root.BroadcastMessage("ResetCarPosition");
		MyCar.transform.LookAt(bodB);
 		yield return new WaitForSeconds(1);
		MyCar.rigidbody.velocity = Vector3.zero;
			}
		}
		
	public void fcNewDistance(float _newDistance)
	{
	odchylkaZDrahy = _newDistance;
	}
	
	public void atachtPlayerCar(GameObject _playerCar)
	{
	MyCar = _playerCar.transform;
	}
	
	public void fcSetCameraTarget(Transform _target)
	{
	MyCar = _target;
	}
		
}
