// Stands in for the SimpleJSON library: NextLevel.cs imports its namespace and calls nothing of it,
// and no package registry serves it, so only the namespace is declared here.
namespace SimpleJSON
{
}
