/*
 * Base type for mapped entities; a true Verified makes StreamContext.SaveChanges update the row
 * instead of inserting it.
 */
namespace Dot.StreamObject
{
    public class EntityObject
    {
        public bool Verified { get; set; }
    }
}
