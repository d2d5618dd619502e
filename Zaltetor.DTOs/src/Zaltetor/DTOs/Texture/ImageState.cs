/*
 * Image state carried by TransformedTexture; the class declares no members.
 */
namespace Zaltetor.DTOs.Texture;

public class ImageState;
