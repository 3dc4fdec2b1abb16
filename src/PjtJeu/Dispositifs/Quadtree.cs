/*
 * Spatial index of Movables for collision checks. split builds the whole tree, dividing each node
 * into four equal sub-rectangles down to MAX_LEVELS. insert then pushes each object into a child
 * that holds its whole hitbox and keeps any object crossing a midpoint in the current node.
 * retrieve gathers candidates for one object, and clear empties every list while keeping the
 * nodes.
 */
using Microsoft.Xna.Framework;
using PjtJeu.Classe;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PjtJeu.Dispositifs
{
    public class Quadtree
    {
        int level;
        List<Movable> objects;
        RotatedRectangle bounds;
        Quadtree[] nodes;
        /// <summary>
        /// Split lines in world coordinates; Width and Height are halved with integer division.
        /// </summary>
        double verticalMidpoint;
        double horizontalMidpoint;
        /// <summary>
        /// Depth limit: a root at level 0 ends with levels 1 to 3 below it, 1 + 4 + 16 + 64 = 85
        /// nodes.
        /// </summary>
        int MAX_LEVELS = 3;

        public Quadtree(int pLevel, RotatedRectangle pBounds)
        {
            level = pLevel;
            objects = new List<Movable>();
            bounds = pBounds;
            nodes = new Quadtree[4];

            verticalMidpoint = bounds.X + (bounds.Width / 2);
            horizontalMidpoint = bounds.Y + (bounds.Height / 2);
        }

        public void clear()
        {
            objects.Clear();
            for (int i = 0; i < nodes.Count(); i++)
            {
                if (nodes[i] != null)
                {
                    nodes[i].clear();
                }
            }
        }

        public void split()
        {
            // Recurses at once, so one call on the root builds every level; nodes at the limit
            // keep null children.
            if (level+1 <= MAX_LEVELS)
            {
                int subWidth = bounds.Width / 2;
                int subHeight = bounds.Height / 2;
                int x = bounds.X;
                int y = bounds.Y;

                nodes[0] = new Quadtree(level + 1, new RotatedRectangle(new Rectangle(x, y, subWidth, subHeight), 0));
                nodes[1] = new Quadtree(level + 1, new RotatedRectangle(new Rectangle(x, y + subHeight, subWidth, subHeight), 0));
                nodes[2] = new Quadtree(level + 1, new RotatedRectangle(new Rectangle(x + subWidth, y, subWidth, subHeight), 0));
                nodes[3] = new Quadtree(level + 1, new RotatedRectangle(new Rectangle(x + subWidth, y + subHeight, subWidth, subHeight), 0));
                foreach (var node in nodes)
                {
                    node.split();
                }

            }
        }

        private int getIndex(Movable mov, bool isGameObject)
        {
            int index = -1;
            var hitbox = mov.GetRotatedRectangle();
            // A box must lie strictly on one side of each midpoint; touching or crossing one gives
            // -1, and the object then belongs to this node.
            bool North = hitbox.minY < horizontalMidpoint && hitbox.maxY < horizontalMidpoint;
            bool South = hitbox.minY > horizontalMidpoint;

            if (hitbox.minX < verticalMidpoint && hitbox.maxX < verticalMidpoint)
            {
                if (North)
                {
                    index = 0;
                }
                else if (South)
                {
                    index = 2;
                }
            }
            else if (hitbox.minX > verticalMidpoint)
            {
                if (North)
                {
                    index = 1;
                }
                else if (South)
                {
                    index = 3;
                }
            }

            return index;
        }

        public void insert(Movable mov, bool isGameObject)
        {
            // nodes[0] stands for all four children because split creates them together; without a
            // prior split every object stays in the root list.
            if(nodes[0] != null)
            {
                int index = getIndex(mov, isGameObject);
                if(index != -1)
                {
                    nodes[index].insert(mov, isGameObject);

                    return;
                }
            }
            objects.Add(mov);
        }
        /// <summary>
        /// Collects the children's objects first, then this node's own.
        /// </summary>
        public List<Movable> GetObjects()
        {
            List<Movable> returnObjects = new List<Movable>();
            if (nodes[0] != null)
            {
                returnObjects.AddRange(nodes[0].GetObjects());
                returnObjects.AddRange(nodes[1].GetObjects());
                returnObjects.AddRange(nodes[2].GetObjects());
                returnObjects.AddRange(nodes[3].GetObjects());
            }
            returnObjects.AddRange(objects);
            return returnObjects;
        }
        /// <summary>
        /// Collision candidates for mov. If it fits a child, this searches that child and adds
        /// this node's own objects. If it crosses a midpoint, it returns the whole subtree.
        /// </summary>
        public List<Movable> retrieve(Movable mov)
        {
            List<Movable> returnObjects = new List<Movable>();
            int index = getIndex(mov, false);
            // The child's list is kept as is, so this node's objects are appended to it below.
            if (index != -1 && nodes[0] != null)
            {
                //Object c renvoyé
                returnObjects = nodes[index].retrieve(mov);
            }
            if (index == -1 && nodes[0] != null)
            {
                returnObjects.AddRange(GetObjects());
            }
            else
                returnObjects.AddRange(objects);

            return returnObjects;
        }
    }
}
