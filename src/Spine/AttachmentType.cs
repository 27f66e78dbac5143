/*
 * Spine attachment kinds; Region comes first, so it is the default value.
 */
namespace Spine {
public enum AttachmentType {
	Region, Boundingbox, Mesh, Linkedmesh, Path
}
}
