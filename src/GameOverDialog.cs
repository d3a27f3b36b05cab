/// <summary>
/// Game-over dialog of the level scene; the panel itself is the scene's GameOverDialogue object.
/// </summary>
public class GameOverDialog
{
}
