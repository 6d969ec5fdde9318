/*
 * Toolbar that reuses ZZBTNS's button loading unchanged and adds no members.
 */
namespace Ixlelin.Framework
{
    public class dbToolbar : ZZBTNS
    {
    }
}
