using System.Collections;
using UnityEngine;

/// <summary>
/// Restarts every child particle system one frame after this object is enabled.
/// </summary>
public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	private void OnEnable()
	{
		this.systems = base.GetComponentsInChildren<ParticleSystem>();
		ParticleSystem[] array = this.systems;
		for (int i = 0; i < array.Length; i++)
		{
			ParticleSystem particleSystem = array[i];
			particleSystem.enableEmission = false;
		}
		// Emission stays off until the next frame, when each system is re-enabled and played with
		// its children.
		base.StartCoroutine("WaitFrame");
	}

	private IEnumerator WaitFrame()
	{
		yield return null;
		ParticleSystem[] array = this.systems;
		for (int i = 0; i < array.Length; i++)
		{
			ParticleSystem ps = array[i];
			ps.enableEmission = true;
			ps.Play(true);
		}
		yield break;
	}
}
