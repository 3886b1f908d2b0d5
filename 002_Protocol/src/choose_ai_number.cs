/// <summary>
/// Tells every AI-count picker that the chosen count changed, so the others clear their mark.
/// </summary>
public class choose_ai_number
{
    public delegate void ReChooseAiHandle();

    public static event ReChooseAiHandle ReChooseAiEvent;

    public static void ReChooseAI()
    {
        if (ReChooseAiEvent != null)
        {
            ReChooseAiEvent();
        }
    }
}
