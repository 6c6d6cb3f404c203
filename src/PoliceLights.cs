/*
 * Flashes two groups of lights and enables an attached AudioSource while active, with H toggling
 * the mode. While active, a countdown steps a counter from 1 to 12, and the counter picks which
 * group is lit; while inactive, sound and every light are off.
 */
using UnityEngine;
using UnityEngine.UI;
public class PoliceLights : MonoBehaviour 
{
	//This script controls police lightbar operation, it is toggled with the H key
	public Light [] RedLights;
	public Light [] BlueLights;
	public float time = 20f;
	float timer;
	int lightNum;
	public LightsMode lightsMode = LightsMode.Inactive;
	void  Update ()
	{
		if(Input.GetKeyDown(KeyCode.H)&&lightsMode == LightsMode.Inactive)
		{
			lightsMode = LightsMode.Active;
		}
		else if(Input.GetKeyDown(KeyCode.H)&&lightsMode == LightsMode.Active)
		{
			lightsMode = LightsMode.Inactive;
		}
		if(lightsMode == LightsMode.Active)
		{
			// The timer falls from 1 at time units per second, so with time 20 each step lasts
			// 0.05 seconds and a 12-step cycle 0.6 seconds.
			timer = Mathf.MoveTowards (timer, 0, Time.deltaTime * time);
			GetComponent<AudioSource>().enabled = true;
			if(timer == 0)
			{
				lightNum = lightNum +1;
				if(lightNum>12)
				{
					lightNum = 1;
				}
				timer = 1;
			}
			if(lightNum == 1 || lightNum == 3)
			{
				foreach(Light i in RedLights)
				{
					i.enabled = true;
				}
				foreach(Light i in BlueLights)
				{
					i.enabled = false;
				}
			}
			if(lightNum == 5 || lightNum == 7)
			{
				foreach(Light i in BlueLights)
				{
					i.enabled = true;
				}
				foreach(Light i in RedLights)
				{
					i.enabled = false;
				}
			}
			// Steps 9 to 12 match no branch, so the lights stay dark from step 8 as a pause.
			if(lightNum == 2 || lightNum == 4 || lightNum == 6 || lightNum == 8)
			{
				foreach(Light i in BlueLights)
				{
					i.enabled = false;
				}
				foreach(Light i in RedLights)
				{
					i.enabled = false;
				}
			}
		}
		else
		{
			GetComponent<AudioSource>().enabled = false;
			foreach(Light i in BlueLights)
			{
				i.enabled = false;
			}
			foreach(Light i in RedLights)
			{
				i.enabled = false;
			}
		}
	}
	public enum LightsMode
	{
		Active = 1,
		Inactive = 2,
	}
}
