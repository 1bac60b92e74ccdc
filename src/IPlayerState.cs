/*
 * Exposes one integer read, getHp, for an implementer's player state.
 */
using UnityEngine;

public interface IPlayerState {

    int getHp();
}
