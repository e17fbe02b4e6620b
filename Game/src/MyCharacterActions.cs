/*
 * Declares an InControl action set whose constructor creates named button actions and pairs
 * opposite directions into one-axis actions. The groups are a primary movement set, a second
 * movement set, mouse directions and single gameplay buttons such as Submit and Cancel, which the
 * shop menu reads. No bindings are attached in this constructor.
 */
using InControl;

[System.Serializable]
public class MyCharacterActions : PlayerActionSet
{
    public PlayerAction XLeft;
    public PlayerAction XRight;
    public PlayerAction YUp;
    public PlayerAction YDown;
    public PlayerOneAxisAction MoveX;
    public PlayerOneAxisAction MoveY;
    public PlayerAction XLeft2;
    public PlayerAction XRight2;
    public PlayerAction YUp2;
    public PlayerAction YDown2;
    public PlayerOneAxisAction MoveX2;
    public PlayerOneAxisAction MoveY2;

    public PlayerAction MouseLeft;
    public PlayerAction MouseRight;
    public PlayerAction MouseUp;
    public PlayerAction MouseDown;
    public PlayerOneAxisAction MouseX;
    public PlayerOneAxisAction MouseY;

    public PlayerAction UseRod;
    public PlayerAction Run;
    public PlayerAction OpenInventory;
    public PlayerAction Submit;
    public PlayerAction Cancel;
    public PlayerAction Pause;


    public MyCharacterActions()
    {
        XLeft = CreatePlayerAction("Move Left");
        XRight = CreatePlayerAction("Move Right");
        YUp = CreatePlayerAction("Move Forwards");
        YDown = CreatePlayerAction("Move Backwards");
        // The first argument is the negative side of the axis. Because MoveY takes YDown first,
        // pressing backwards gives a negative value, which the shop menu treats as moving its
        // cursor down.
        MoveX = CreateOneAxisPlayerAction(XLeft, XRight);
        MoveY = CreateOneAxisPlayerAction(YDown, YUp);
        XLeft2 = CreatePlayerAction("Move Left 2");
        XRight2 = CreatePlayerAction("Move Right 2");
        YUp2 = CreatePlayerAction("Move Forwards 2");
        YDown2 = CreatePlayerAction("Move Backwards 2");
        MoveX2 = CreateOneAxisPlayerAction(XLeft2, XRight2);
        MoveY2 = CreateOneAxisPlayerAction(YDown2, YUp2);

        MouseLeft = CreatePlayerAction("Mouse Left");
        MouseRight = CreatePlayerAction("Mouse Right");
        MouseUp = CreatePlayerAction("Mouse Up");
        MouseDown = CreatePlayerAction("Mouse Down");
        // The mouse axes follow the same rule, with left and down as the negative sides.
        MouseX = CreateOneAxisPlayerAction(MouseLeft, MouseRight);
        MouseY = CreateOneAxisPlayerAction(MouseDown, MouseUp);

        UseRod = CreatePlayerAction("Use Rod");
        Run = CreatePlayerAction("Run");
        OpenInventory = CreatePlayerAction("Open Inventory");
        Submit = CreatePlayerAction("Submit");
        Cancel = CreatePlayerAction("Cancel");
        Pause = CreatePlayerAction("Pause");
    }
}
