/*
 * Path traits that pass '/' and false to the PathTraits base, for URI-style paths.
 */
namespace BELLERO {
public class PathTraitsUri : PathTraits
{
    public PathTraitsUri()
        : base('/', false)
    {
    }
}


}
