/// <summary>
/// What MixerDrag does once the mixing animation has played through.
/// </summary>
public enum ObjectCall
{
    ItemCall,
    MethodCall
}
