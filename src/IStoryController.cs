/*
 * Story contract: credit a head shot with gold, read gold rate, current object, end state.
 */
using UnityEngine;


public interface IStoryController {
    void addHeadShot(int gold);

    float goldRate();
    GameObject currentStoryGameObject { get;}
    bool isOver { get;}


}
