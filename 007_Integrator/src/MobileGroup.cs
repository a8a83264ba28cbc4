/*
 * A public record pairing an integer ID with a Description string.
 */
namespace Integrator
{
    public class MobileGroup
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
