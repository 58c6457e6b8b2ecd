using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MELTAFEN.Models
{
    #region Change Tracking

    #region ObjectChangeTracker class

    /// <summary>
    /// This object is used to keep track of changes to individual POCO objects.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ObjectChangeTracker
    {
        #region Private Fields

        /// <summary>
        /// This flag it set to true only when this object is being deserialized
        /// </summary>
        bool _isDeserializing;

        //flag to specify whether or not the change tracking is enabled for the enitty
        bool _changeTrackingEnabled;

        //object state of the entity this instance is tracking
        ObjectState _objectState = ObjectState.Added;

        /// <summary>
        /// Created lazily by its getter, so it may be null after deserialization until first read.
        /// </summary>
        private OriginalValuesDictionary _originalValues;

        private ExtendedPropertiesDictionary _extendedProperties;

        /// <summary>
        /// These initializers do not run when the serializer builds the object without a
        /// constructor, which is why the getters also recreate the lists when they are null.
        /// </summary>
        private ObjectsAddedToCollectionProperties _objectsAddedToCollections = new ObjectsAddedToCollectionProperties();
        private ObjectsRemovedFromCollectionProperties _objectsRemovedFromCollections = new ObjectsRemovedFromCollectionProperties();

        #endregion Private Fields

        /// <summary>
        /// Subscribe to this event it you want to get notified when an entity is about to change the state
        /// </summary>
        public event EventHandler<ObjectStateChangingEventArgs> ObjectStateChanging;

        /// <summary>
        /// Raises the ObjectStateChanging event.
        /// </summary>
        protected virtual void OnObjectStateChanging(ObjectState newState)
        {
            //just before the object sate changes - raise the objectstatechanging event
            if (ObjectStateChanging != null)
            {
                // Handlers run before the new state is stored, so State still returns the old
                // value inside a handler.
                ObjectStateChanging(this, new ObjectStateChangingEventArgs { NewState = newState });
            }
        }

        /// <summary>
        /// This property tracks the changes to the state of the POCO class.  The state initializes to "Added".
        /// A new state is only taken while the object is being deserialized or when change tracking is enabled;
        /// otherwise the assignment is ignored.
        /// </summary>
        [DataMember]
        public ObjectState State
        {
            get
            {
                return _objectState;
            }
            set
            {
                // When tracking is off and no deserialization is running, the assignment is
                // silently dropped and no event is raised.
                if (_isDeserializing || _changeTrackingEnabled)
                {
                    // Raised even when value equals the current state.
                    OnObjectStateChanging(value);
                    _objectState = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ChangeTrackingEnabled property.  This property enables and disabled the ObjectState property.
        /// </summary>
        public bool ChangeTrackingEnabled
        {
            get { return _changeTrackingEnabled; }
            set
            {
                // Turning tracking off stops State, original-value and collection recording, but
                // keeps what has already been recorded.
                _changeTrackingEnabled = value;
            }
        }

        /// <summary>
        /// This property tracks removal of children from one to many relationships, so that on save it is known which children to delete
        /// </summary>
        [DataMember]
        public ObjectsRemovedFromCollectionProperties ObjectsRemovedFromCollectionProperties
        {
            get
            {
                // Recreated on demand, so callers never see null here.
                if (_objectsRemovedFromCollections == null)
                {
                    _objectsRemovedFromCollections = new ObjectsRemovedFromCollectionProperties();
                }

                return _objectsRemovedFromCollections;
            }
        }

        /// <summary>
        /// This property contains a list of original values for a properties that have been modified.
        /// Values are only recorded while change tracking is enabled and the object is not newly added.
        /// </summary>
        [DataMember]
        public OriginalValuesDictionary OriginalValues
        {
            get
            {
                if (_originalValues == null)
                {
                    _originalValues = new OriginalValuesDictionary();
                }

                return _originalValues;
            }
        }

        /// <summary>
        /// This collection provides access to extended properites information
        /// </summary>
        [DataMember]
        public ExtendedPropertiesDictionary ExtendedProperties
        {
            get
            {
                if (_extendedProperties == null)
                {
                    _extendedProperties = new ExtendedPropertiesDictionary();
                }

                return _extendedProperties;
            }
        }

        /// <summary>
        /// Objects added to one-to-many collections, grouped by property name. An addition cancels
        /// out an earlier removal of the same object.
        /// </summary>
        [DataMember]
        public ObjectsAddedToCollectionProperties ObjectsAddedToCollectionProperties
        {
            get
            {
                if (_objectsAddedToCollections == null)
                {
                    _objectsAddedToCollections = new ObjectsAddedToCollectionProperties();
                }

                return _objectsAddedToCollections;
            }
        }

        /// <summary>
        /// This function is called only during deserilization.  The constructor is not called then, so this flag
        /// lets the State setter accept the deserialized value.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing()]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Lets the State setter accept the incoming value even though tracking is not yet
            // enabled.
            _isDeserializing = true;
        }

        [System.Runtime.Serialization.OnDeserialized()]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // After this, State assignments need ChangeTrackingEnabled to be true.
            _isDeserializing = false;
        }

        /// <summary>
        /// This method is used to accept changes and reset the state of the tracked POCO entity: original values and collection
        /// changes are cleared, change tracking is enabled and the state becomes "Unchanged".
        /// </summary>
        public void AcceptChanges()
        {
            // Handlers are told before the lists are cleared, so they can still read the pending
            // changes.
            OnObjectStateChanging(ObjectState.Unchanged);
            OriginalValues.Clear();
            ObjectsAddedToCollectionProperties.Clear();
            ObjectsRemovedFromCollectionProperties.Clear();
            // Enabled before the state is written, and the field is set directly, so this works
            // even when tracking was off.
            ChangeTrackingEnabled = true;
            _objectState = ObjectState.Unchanged;
        }

        /// <summary>
        /// Keeps the first value recorded per property. Later changes do not overwrite it, so the
        /// value from before the first change is preserved.
        /// </summary>
        internal void RecordOriginalValue(string propertyName, object value)
        {
            // Nothing is recorded for Added objects or while tracking is off.
            if (_changeTrackingEnabled && _objectState != ObjectState.Added)  //test for added, because need to have the orignal value (i.e. the id) so the fixup on attach code will work.
            {
                if (!OriginalValues.ContainsKey(propertyName))
                    OriginalValues[propertyName] = value;
            }
        }

        /// <summary>
        /// Adding an object that was removed earlier only cancels that removal, leaving no entry in
        /// either list.
        /// </summary>
        internal void RecordAdditionToCollectionProperties(string propertyName, object value)
        {
            if (_changeTrackingEnabled)
            {
                //if it was previously deleted - remove it from the deleted list
                if (ObjectsRemovedFromCollectionProperties.ContainsKey(propertyName) && ObjectsRemovedFromCollectionProperties[propertyName].Contains(value))
                {
                    // Empty lists are dropped, so a property key exists only while it has pending
                    // objects.
                    ObjectsRemovedFromCollectionProperties[propertyName].Remove(value);
                    if (ObjectsRemovedFromCollectionProperties[propertyName].Count == 0)
                        ObjectsRemovedFromCollectionProperties.Remove(propertyName);

                }
                else
                {
                    // Unlike removals, additions are not checked for duplicates, so adding the
                    // same object twice lists it twice.
                    if (!ObjectsAddedToCollectionProperties.ContainsKey(propertyName))
                    {
                        ObjectsAddedToCollectionProperties[propertyName] = new ObjectList();
                        ObjectsAddedToCollectionProperties[propertyName].Add(value);
                    }
                    else
                    {
                        ObjectsAddedToCollectionProperties[propertyName].Add(value);
                    }
                }
            }
        }


        /// <summary>
        /// Removing an object that was added earlier only cancels the addition. Otherwise it goes
        /// into the removed list once.
        /// </summary>
        internal void RecordRemovalFromCollectionProperties(string propertyName, object value)
        {
            if (_changeTrackingEnabled)
            {
                //if it was previously added, remove it from the added list
                if (ObjectsAddedToCollectionProperties.ContainsKey(propertyName) && ObjectsAddedToCollectionProperties[propertyName].Contains(value))
                {
                    // Takes out one occurrence; if the object was added twice, one entry remains
                    // and no removal is recorded.
                    ObjectsAddedToCollectionProperties[propertyName].Remove(value);
                    if (ObjectsAddedToCollectionProperties[propertyName].Count == 0)
                        ObjectsAddedToCollectionProperties.Remove(propertyName);

                }
                else
                {
                    if (!ObjectsRemovedFromCollectionProperties.ContainsKey(propertyName))
                    {
                        ObjectsRemovedFromCollectionProperties[propertyName] = new ObjectList();
                        ObjectsRemovedFromCollectionProperties[propertyName].Add(value);
                    }
                    else
                    {
                        // Duplicates are skipped so each object is deleted at most once on save.
                        if (!ObjectsRemovedFromCollectionProperties[propertyName].Contains(value))
                            ObjectsRemovedFromCollectionProperties[propertyName].Add(value);
                    }
                }
            }
        }


    }

    #endregion  //ObjectChangeTracker class
    /// <summary>
    /// These names set the XML/data-contract element names for the dictionary, so changing them
    /// breaks existing serialized payloads.
    /// </summary>
    [CollectionDataContract(Name = "ObjectsAddedToCollectionProperties",
        ItemName = "AddedObjectsForProperty",
        KeyName = "CollectionPropertyName",
        ValueName = "AddedObjects")]
    public class ObjectsAddedToCollectionProperties : Dictionary<string, ObjectList>
    {
    }

    #endregion  //Change Tracking
}
