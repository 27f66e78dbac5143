namespace FenveFen
{
}
