/*
 * Kickable ball that plays its sound and pushes its rigidbody once, then calls
 * MatchController.NextRound when physics puts it to rest. The static strings are the names of the
 * ball variants.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

    public bool wasKicked;
	
	public string ballId;
	
	public static string DefaultBall		= "Normal";
	public static string FluorescentBall	= "Fluorescent";
	
	public static string YellowBall		= "Yellow";
	public static string RedBall		= "Red";
	public static string BlueBall		= "Blue";
	public static string OrangeBall		= "Orange";
	public static string PinkBall		= "Pink";
	public static string CyanBall		= "Cyan";
	public static string PsychodelicBall	= "Psychodelic";
	public static string GoldenBall		= "Golden";
	public static string KidsBall		= "Kids";
	public static string ReggaeBall		= "Reggae";
	public static string BrazilBall		= "Brazil";
	public static string UsBall		= "Us";
	public static string ArgentinaBall	= "Argentina";
	public static string SpainBall		= "Spain";
	public static string ItalyBall		= "Italy";
	public static string EnglandBall	= "England";
	public static string RainbowBall	= "Rainbow";
	public static string KoreaBall		= "Korea";
	
	public bool hitTarget;
	public bool hitGoal;
	
	// Use this for initialization
	void Start () {
		wasKicked = false;
		hitTarget = false;
		hitGoal = false;
	}
	
	// Update is called once per frame
	void Update () {
        // A sleeping rigidbody means the ball has come to rest; checking wasKicked stops a ball
        // resting before its kick from ending the round.
        if (wasKicked && rigidbody.IsSleeping())
        {
            MatchController.NextRound();
        }
	}
	
	public void Kick(Vector3 direction)
	{
		// Only the first kick counts; later calls are ignored while wasKicked stays true.
		if(!wasKicked)
		{
			audio.Play();
			wasKicked = true;
			// Rotates the input from camera space to world space, so (0,0,1) becomes the camera's
			// forward; the force is then that vector times 190.
			direction = Camera.main.transform.rotation*direction;
			Debug.Log("Kick ->"+direction);
			rigidbody.AddForce( direction * 190 );
		}
	}
}
