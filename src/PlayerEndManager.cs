/*
 * Lazily builds the end-of-turn panel from the "PlayerEndPanel" resource under the UI root, and
 * later reads of instance return the same component.
 */
using UnityEngine;

public class PlayerEndManager : MySington<PlayerEndManager>
{
    private PlayerEndPanel _PlayerEndPanel;

    public PlayerEndPanel instance
    {
        get
        {
            // Unity's null check is also true for a destroyed object, so a destroyed panel is
            // loaded again.
            if (_PlayerEndPanel == null)
            {
                GameObject obj = ResourcesManager.instance.Load("PlayerEndPanel", GM.Me().UC.ui_Root.transform);
                _PlayerEndPanel = obj.GetComponent<PlayerEndPanel>();
       
            }
            return _PlayerEndPanel;
        }
    }


}
