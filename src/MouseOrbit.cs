using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class MouseOrbit : MonoBehaviour
{
	public float distance;
	public float xSpeed;
	public float ySpeed;
	public int yMinLimit;
	public int yMaxLimit;
	public GameObject ga;
	public GameObject ga2;

	/// <summary>
	/// Sets the default field values, which values serialized from the Inspector can replace.
	/// </summary>
	public MouseOrbit()
	{
		distance = 10.0f;
		xSpeed = 250.0f;
		ySpeed = 120.0f;
		yMinLimit = -20;
		yMaxLimit = 80;
	}

	/// <summary>
	/// Runs as a coroutine: after ten seconds it disables the camera on ga, activates ga2, then
	/// enables this object's own camera.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(10);
		ga.camera.enabled = false;
		ga2.SetActive(true);
		gameObject.camera.enabled = true;
	}

	public virtual void Main()
	{
	}
}
