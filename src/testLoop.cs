using UnityEngine;

public class testLoop : MonoBehaviour 
{
	
	public int[] numbers;
	public bool checkedIndex;
	public int index;
	public int randomNumber;
	
	// Use this for initialization
	void Start () 
	{
		// Only the first zero entry is set to 1 and its index recorded. checkedIndex blocks later
		// matches.
		for(int i=0;i<numbers.Length;i++)
		{
			if(checkedIndex==false&&numbers[i]==0)
			{
			checkedIndex=true;
			numbers[i]=1;
			index=i;
			}
		}
		
		// With ints the range is 1 to 10, so the loop ends once 10 is drawn.
		while(randomNumber!=10) 
		{
		randomNumber = Random.RandomRange(1,11);
		}
			
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
