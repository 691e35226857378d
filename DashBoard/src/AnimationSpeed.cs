/*
 * Animation speed choices, from no animation through high, medium and low.
 */
namespace DashBoard
{
    public enum AnimationSpeed
    {
        NoAnimation,
        High,
        Medium,
        Low
    }
}
