/// <summary>
/// One static flag shared across scenes, false until some code sets it.
/// </summary>
public class GameContex
{
    public static bool showAdmodMap;
}
