/*
 * When a Transform is dirty, keeps the entity's terrain block in step with its position, then
 * flushes the Transform. On a block change, a player is sent content for blocks that have just
 * become local, and the Transform is sent to local recipients along with the old block. A player's
 * terrain object is moved on every such pass.
 */
using System.Linq;
using Artemis.Attributes;
using RealmExplorer.Server.Components;

namespace RealmExplorer.Server.Systems
{
    [ArtemisEntitySystem(Layer = 0)]
    internal sealed class TransformProcessor : GameProcessingSystem, IInternal
    {
        public TransformProcessor() : base(typeof(Transform))
        {
        }

        public override void Process(Artemis.Entity entity)
        {
            var transform = entity.GetComponent<Transform>();

            if (transform == null)
            {
                return;
            }

            if (!transform.IsDirty)
            {
                return;
            }

            transform.ClearDirty();
            UpdateBlockPosition(transform);
            EntityLayer.NetworkFlush(transform);
        }

        public void UpdateBlockPosition(Transform transform)
        {
            var oldCurrentBlock = transform.CurrentBlock;

            transform.CurrentBlock = TerrainLayer.GetBlockFromWorldPosition(transform.Position);

            var player = EntityLayer.GetComponent<Player>(transform.Entity);

            if (player != null && player.TerrainObject != null)
            {
                // send update to all the blocks the player just walked into
                if (oldCurrentBlock != transform.CurrentBlock)
                {
                    var oldBlocks = TerrainLayer.GetLocalBlocks(oldCurrentBlock);
                    var newBlocks = TerrainLayer.GetLocalBlocks(transform.CurrentBlock);
                    // Only blocks in the new neighbourhood but not the old one are sent; for
                    // example old {A, B, C} and new {B, C, D} send only D.
                    var blocksToUpdate = newBlocks.Except(oldBlocks);

                    NetworkProcessor.SendAllLocalContent(player, blocksToUpdate, false);
                }

                player.TerrainObject.SetPosition(transform.Position.x, transform.Position.y, transform.Position.z);
            }

            // if the player moved to another block, send the block information
            if (oldCurrentBlock != transform.CurrentBlock)
            {
                // Runs for any entity, player or not, whenever the block changed.
                NetworkProcessor.SendToAllLocal(transform.Entity, transform, oldCurrentBlock);
            }
        }
    }
}
