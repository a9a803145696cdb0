/*
 * Runs a one-time tutorial overlay. Until tutOver is 1, releasing a tap on Exit moves this
 * GUITexture off screen and saves the flag; afterwards it is moved off screen every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class HowTo1 : MonoBehaviour
{
	public GUITexture Exit;

	public int noTut;

	public virtual void Start()
	{
		noTut = PlayerPrefs.GetInt("tutOver");
	}

	public virtual void Update()
	{
		if (noTut != 1)
		{
			if (Input.GetMouseButtonUp(0) && Exit.HitTest(Input.mousePosition))
			{
				guiTexture.transform.position = new Vector3(1000.5f, 0.5f, 0);
				PlayerPrefs.SetInt("tutOver", 1);
			}
		}
		else
		{
			guiTexture.transform.position = new Vector3(1000.5f, 0.5f, 0);
		}
	}
}
