namespace Galsaro
{
    /// <summary>
    /// A system the framework starts, ticks every frame and stops.
    /// </summary>
    public interface Lifecycle
    {
        bool Init();

        void Tick(float interval);

        void Destroy();
    }
}
