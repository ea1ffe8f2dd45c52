using System;
using System.Collections.Generic;
using System.Linq;
using Lorlarex.Data;
using System.Windows.Forms;

namespace Lorlarex.InteropUC.Controllers
{
    /// <summary>
    /// Every method reads or writes through dataConn, and only the constructor that takes a
    /// connection sets it.
    /// </summary>
    public class SectionClassificationController
    {
        #region local data connection
        LorlarexEntities dataConn;
        #endregion

        #region constructors
        public SectionClassificationController()
        {
        }
        public SectionClassificationController(LorlarexEntities conn)
        {
            this.dataConn = conn;
        }
        #endregion

        #region add, edit, delete section classification entries
        /// <summary>
        /// return all available categories in a list
        /// </summary>
        /// <returns></returns>
        public List<SectionClassificators> getListOfAll()
        {
            return dataConn.SectionClassificators.ToList();            
        }      
      
        /// <summary>
        /// return node with a certain id
        /// </summary>
        /// <returns></returns>
        public SectionClassificators getNodeAtIndex(int p)
        {
            return dataConn.SectionClassificators.FirstOrDefault(s => s.ID == p);
        }

        /// <summary>
        /// Adds new record under the given parent
        /// </summary>
        /// <param name="name"></param>
        /// <param name="code"></param>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public Boolean AddNewRecord(string name, string code, int? parentID)
        {
            try
            {
                // Only Name, Code and ParentID come from the caller. The values that are not set
                // here are read back by the Reload after SaveChanges.
                SectionClassificators node = new SectionClassificators();
                node.Name = name;
                node.Code = code;
                node.ParentID = parentID;

                //add to database
                dataConn.SectionClassificators.Add(node);
                dataConn.SaveChanges();

                //refresh data from database
                dataConn.Entry(node).Reload();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from SaveChanges, is reported only as false.
                return false;
            }
        }
      
        /// <summary>
        /// returns a record with a specified name
        /// </summary>
        /// <returns></returns>
        public SectionClassificators getNodeByName(string name)
        {
            // When names repeat, the first matching entry is returned. When no entry matches, the
            // result is null.
            return dataConn.SectionClassificators.FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// delete node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public Boolean deleteNode(SectionClassificators node)
        {
            // GetSiblings returns null when the node has no Fullpath even after a reload. In that
            // case only the node and its own date rows are deleted.
            List<SectionClassificators> siblings = GetSiblings(node);

            try
            {
                //remove all siblings
                if ((siblings != null) && (siblings.Count > 0))
                {                    
                    // Entries are removed deepest level first, so no child is ever queued after
                    // its parent.
                    foreach (var s in siblings.OrderByDescending(c => c.HierarchyLevel))
                    {
                        //delete all validToFrom entries
                        dataConn.SectionClassificatorsValidFromTo.RemoveRange(s.SectionClassificatorsValidFromTo.ToList());

                        //delete record
                        dataConn.SectionClassificators.Remove(s);                        
                    }
                }

                //delete all validToFrom entries
                dataConn.SectionClassificatorsValidFromTo.RemoveRange(node.SectionClassificatorsValidFromTo.ToList());

                //and parent
                dataConn.SectionClassificators.Remove(node);

                dataConn.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                // Reloading puts the database values back into the entries that were taken into
                // this deletion.
                foreach (var d in dataConn.ChangeTracker.Entries<SectionClassificatorsValidFromTo>().Where(e => e.State == System.Data.Entity.EntityState.Deleted).ToList())
                {
                    d.Reload();
                }
                if (siblings != null)
                {
                    foreach (var s in siblings)
                    {
                        dataConn.Entry(s).Reload();
                    }
                }
                dataConn.Entry(node).Reload();

                return false;
            }
        }

        /// <summary>
        /// delete a valid from/to entry
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public Boolean deleteValidFromTo(SectionClassificatorsValidFromTo entry)
        {
            try
            {
                // The entry is reloaded first so that it is tracked by this connection before it
                // is removed.
                dataConn.Entry(entry).Reload();
                dataConn.SectionClassificatorsValidFromTo.Remove(entry);

                dataConn.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                dataConn.Entry(entry).Reload();

                return false;
            }
        }

        /// <summary>
        /// returns all lower hierarchy level nodes
        /// actually searches for dirs with full path starting with given dir's full path and hierarchy level bigger than the given dir's
        /// in essence, this will get all child and grand-child dirs
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public List<SectionClassificators> GetSiblings(SectionClassificators node)
        {
        // Fullpath is never set in this class. AddNewRecord only gets it by reloading from the
        // database, so a node still missing it is reloaded once before it counts as having no
        // path.
        if (node.Fullpath == null)
            {
                this.dataConn.Entry(node).Reload();
            }
        if (node.Fullpath == null)
            {
                return null;
            }
        // This matches every descendant at any depth, not only direct children. For example, node
        // Fullpath "A/B" at level 2 matches "A/B/C" at level 3 and "A/B/C/D" at level 4, but not
        // itself.
        string prefix = node.Fullpath + "/";
        return dataConn.SectionClassificators.Where(e => e.Fullpath.StartsWith(prefix) && e.HierarchyLevel > node.HierarchyLevel).ToList<SectionClassificators>();
        }

        /// <summary>
        /// returns all lower hierarchy level nodes
        /// actually searches for dirs with full path starting with given dir's full path and hierarchy level bigger than the given dir's
        /// in essence, this will get all child and grand-child dirs
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SectionClassificators> GetSiblings(int id)
        {
            return GetSiblings(getNodeAtIndex(id));
        }
        public Boolean deleteNode(string name)
        {
           // The entry is looked up by name, so when names repeat only the first match and its
           // descendants are deleted.
           SectionClassificators node = getNodeByName(name);
           if (node == null)
           {
               return false;
           }
           return deleteNode(node);
        }
        /// <summary>
        /// returns all nodes whose parent id is same as given node's id. essentially returns dirs one level lower		
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        internal List<SectionClassificators> GetNextLevelSiblings(SectionClassificators node)
        {
            // The reload fills the node's values from the database before its ID is used. Only
            // direct children are returned, those whose ParentID equals the node ID.
            if (node.Fullpath == null)
            {
                this.dataConn.Entry(node).Reload();
            }

            return dataConn.SectionClassificators.Where(e => e.ParentID == node.ID).ToList<SectionClassificators>();
        }
        /// <summary>
        /// updates a node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        internal Boolean updateNode(SectionClassificators node)
        {
            try
            {
                // Attaching and marking the entity Modified writes every mapped column of the
                // node, not only the changed ones.
                dataConn.SectionClassificators.Attach(node);
                dataConn.Entry(node).State = System.Data.Entity.EntityState.Modified;
                dataConn.SaveChanges();
                dataConn.Entry(node).Reload();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Will return List<SectionCalssificatorValidFromTo> of a selected item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SectionClassificatorsValidFromTo> getNodeValidFromToListByID(int id)
        {
            // The list is empty when the entry has no date ranges or the id does not exist.
            return dataConn.SectionClassificatorsValidFromTo.Where(s => s.SectionClassificatorID == id).ToList();
        }

        /// <summary>
        /// Will add new date to existing node
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        internal Boolean AddNewDateForRecord(ref SectionClassificatorsValidFromTo row)
        {
            try
            {
                // A new entity is built from the three fields instead of adding the caller's
                // object. After the save, row is replaced with the reloaded entity, which carries
                // the values from the database.
                SectionClassificatorsValidFromTo _tmp = new SectionClassificatorsValidFromTo();
                _tmp.SectionClassificatorID = row.SectionClassificatorID;
                _tmp.StartDate = row.StartDate;
                _tmp.EndDate = row.EndDate;

                //add to database
                dataConn.SectionClassificatorsValidFromTo.Add(_tmp);
                dataConn.SaveChanges();

                //refresh data from database
                dataConn.Entry(_tmp).Reload();

                row = _tmp;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Will update date of existing record
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        internal bool updateDateForRecord(SectionClassificatorsValidFromTo row)
        {
            try
            {
                // Every mapped column of the row is written, not only the dates.
                dataConn.SectionClassificatorsValidFromTo.Attach(row);
                dataConn.Entry(row).State = System.Data.Entity.EntityState.Modified;
                dataConn.SaveChanges();
                dataConn.Entry(row).Reload();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Will return List<SectionCalssificator> of a selected group
        /// </summary>
        /// <param name="sectionGroupID"></param>
        /// <returns></returns>
        internal List<SectionClassificators> getListOfAllByGroupID(int sectionGroupID)
        {
            return dataConn.SectionClassificators.Where(s => s.SectionGroupID == sectionGroupID).ToList();
        }

        public bool AddNewRecordWithParentCode(string code, string name, string parent, int GroupID)
        {
            try
            {
                // A null or empty parent code puts the new entry under the group's root, the entry
                // in that group whose ParentID is null.
                if (string.IsNullOrEmpty(parent))
                {
                    // If the group has no root, FirstOrDefault gives null, reading ID throws, and
                    // the catch returns false. A false from AddNewRecord is turned into the same
                    // false.
                    if (!AddNewRecord(name, code, dataConn.SectionClassificators.FirstOrDefault(s => s.SectionGroupID == GroupID && s.ParentID == null).ID))
                        throw new Exception();
                }
                else
                {
                    // Parent codes are looked up only inside the given group. If several entries
                    // match, the first one found is used.
                    if (!AddNewRecord(name, code, dataConn.SectionClassificators.FirstOrDefault(s => s.SectionGroupID == GroupID && s.Code == parent).ID))
                        throw new Exception();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool AddNewRecordWithParentID(string code, string name, int parent, int GroupID)
        {
            try
            {  
                    // The parent must belong to GroupID. An ID from another group finds nothing,
                    // and the method returns false.
                    if (!AddNewRecord(name, code, dataConn.SectionClassificators.FirstOrDefault(s => s.SectionGroupID == GroupID && s.ID == parent).ID))
                        throw new Exception();              
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion
        
        #region section entries

        /// <summary>
        /// This always returns false, whatever the arguments.
        /// </summary>
        internal bool dateRangeExist(DateTime? start, DateTime? end, int? sectionClassificatorID)
        {
            return false;
        }

        #endregion

    }
}
