/*
 * Enemy behaviour base requiring a jump toggle and a run entry point.
 */
using UnityEngine;

public abstract class AEnemyBehaviour : MonoBehaviour, IEnemyBehaviour
{
	public abstract void setJump(bool jump);
	public abstract void	runBehaviour();
}
