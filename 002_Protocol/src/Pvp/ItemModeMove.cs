namespace Pvp
{
	/// <summary>
	/// The shop model viewer's drag rotation (LogicManage.dragEnable turns it on and off); it is
	/// ModelDragRotate under the name the viewer's object carries.
	/// </summary>
	public class ItemModeMove : ModelDragRotate
	{
	}
}
