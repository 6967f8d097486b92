/*
 * Contract for enemy behaviour: it toggles jumping and runs the behaviour.
 */
using UnityEngine;

public interface IEnemyBehaviour
{
    void setJump(bool jump);

    void runBehaviour();
}
