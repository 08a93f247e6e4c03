/*
 * Moves this object back and forth forever between where it starts and a serialized target point,
 * with each leg lasting about duration seconds. Start records the start position, then waits on
 * one MoveCamera coroutine per leg.
 */
using UnityEngine;
using System.Collections;
namespace LorvoNia
{
	public class ELMEVEX_CameraMovement : MonoBehaviour
	{
		[SerializeField] private Vector3 targePosition;
		 private Vector3 startPostion;
		[SerializeField] private float duration = 25.0f;


		 IEnumerator Start()
		{
			startPostion = transform.position;

			while (true)
			{
				yield return StartCoroutine(MoveCamera(startPostion,targePosition));
				yield return StartCoroutine(MoveCamera(targePosition,startPostion));
			}

		}

		 private IEnumerator MoveCamera(Vector3 startPoint, Vector3 targetPoint)
		{
			float i = 0.0f;
			// With duration 25, i gains 0.04 per second; Lerp clamps the last frame's overshoot
			// past 1 to the target.
			float rate = 1.0f / duration;
			while (i < 1.0f)
			{
				i += Time.deltaTime * rate;
				transform.position = Vector3.Lerp(startPoint, targetPoint, i);
				yield return null;
			}
		}

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;

			Gizmos.DrawWireSphere(transform.position, 0.3f);
			Gizmos.DrawLine(transform.position, targePosition);
			Gizmos.DrawWireSphere(targePosition, 0.3f);
			
		}
	}
}
