/*
 * Holds one lab scene object's settings and moves them between objects and a binary stream. Copy
 * takes values from another instance. Save writes the fields in a fixed order, and Load reads them
 * back in that same order. Save first refreshes the cached position, rotation and scale from the
 * live GameObject's transform, so gmeObj must be set when it runs. Load only fills fields and
 * appends to the lists, so it expects a fresh object. Each of the three operations calls its
 * virtual Sub hook last, so subclass data always follows the base data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;

public static partial class Lab3D
{
    public partial class LabObject
    {
        public string strClassName;
        public GameObject gmeObj;
        /// <summary>
        /// Save writes name first and Load reads it first, but Copy never assigns it, so a copied
        /// object keeps its own name.
        /// </summary>
        public string name;
        public string showName;
        public string parentName;
        public string prefabName;
        public string settingDialogName;
        public string type;
        public string guid;
        public bool isCastShadows;
        public bool isCollider;
        public bool isTrigger;
        /// <summary>
        /// None of the methods here assign isSeparateXZ: not Copy, Save or Load.
        /// </summary>
        public bool isSeparateXZ;
        public bool isRigidbody;
        public bool isUseGravity;
        public bool isKinematic;
        /// <summary>
        /// Written with Write(float) and read with ReadSingle, so it takes four bytes in the
        /// stream.
        /// </summary>
        public float mass;
        public bool isDetectCollisions;
        /// <summary>
        /// Kept as plain ints and written as four-byte Int32 values, both here and in
        /// interpolationMode.
        /// </summary>
        public int collisionDetectionMode;
        public int interpolationMode;
        /// <summary>
        /// There are twelve per-axis limit type ints: position, euler angle, velocity and angular
        /// velocity, with X, Y and Z for each. Save writes them in two groups of six. Each group is
        /// followed by its matching min/max vectors.
        /// </summary>
        public int limitPXType;
        public int limitPYType;
        public int limitPZType;
        public int limitEXType;
        public int limitEYType;
        public int limitEZType;
        public int limitVXType;
        public int limitVYType;
        public int limitVZType;
        public int limitAVXType;
        public int limitAVYType;
        public int limitAVZType;
        /// <summary>
        /// Save writes these four link lists in the order by-property, to-property, linkedBys,
        /// linkedTos. Load must keep that order.
        /// </summary>
        public List<LinkByProperty> linkByPropertys;
        public List<LinkToProperty> linkToPropertys;
        public List<LinkedTo> linkedTos;
        public List<LinkedBy> linkedBys;
        /// <summary>
        /// Not copied, saved or loaded by the methods here.
        /// </summary>
        public List<GameObject> gmeLinkByColliders;
        /// <summary>
        /// Each data list is stored as an Int32 count followed by its items. A count of zero writes
        /// only the count.
        /// </summary>
        public List<int> intDates;
        public List<float> floatDates;
        public List<string> strDates;
        /// <summary>
        /// boolDates is neither copied nor saved, so its contents do not survive a Save/Load round
        /// trip.
        /// </summary>
        public List<bool> boolDates;
        public List<Color> colorDates;
        public bool isMouseOperateEnable;
        public bool isMenuEnable;
        public LabMenu labMenu;
        /// <summary>
        /// Copy, Save and Load leave this flag and the ones below untouched.
        /// </summary>
        public bool isUpdatedLinkTosPosition;
        public bool isPlayerControlSelected = false;

        /// <summary>
        /// Save calls this after colorDates, as its last step. An override must write exactly the
        /// bytes that its SubLoad reads, or the next object in the stream will be misread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SubSave(BinaryWriter bw)
        {
        }

        /// <summary>
        /// Load calls this as its last step, at the position where SubSave wrote. It reads the
        /// subclass's own trailing data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SubLoad(BinaryReader br)
        {
        }

        /// <summary>
        /// Copy calls this after every base field and list has been taken over. An override can
        /// therefore rely on the base state already matching the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SubCopy(LabObject from)
        {
        }

        /// <summary>
        /// Takes over settings from another object. It leaves name, showName, gmeObj, labMenu and
        /// the bool data list untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(LabObject from)
        {
            // guid is copied as well, so after Copy both objects carry the same guid.
            parentName = from.parentName;
            prefabName = from.prefabName;
            type = from.type;
            guid = from.guid;
            // These copy the cached values only. The GameObject's transform is not moved here.
            position0 = from.position0;
            eulerAngles0 = from.eulerAngles0;
            scale0 = from.scale0;
            isCastShadows = from.isCastShadows;
            isCollider = from.isCollider;
            isTrigger = from.isTrigger;
            isRigidbody = from.isRigidbody;
            isUseGravity = from.isUseGravity;
            isKinematic = from.isKinematic;
            mass = from.mass;
            centerOfMass = from.centerOfMass;
            isDetectCollisions = from.isDetectCollisions;
            collisionDetectionMode = from.collisionDetectionMode;
            interpolationMode = from.interpolationMode;
            limitPXType = from.limitPXType;
            limitPYType = from.limitPYType;
            limitPZType = from.limitPZType;
            limitEXType = from.limitEXType;
            limitEYType = from.limitEYType;
            limitEZType = from.limitEZType;
            limitMinPosition = from.limitMinPosition;
            limitMaxPosition = from.limitMaxPosition;
            limitMinEulerAngles = from.limitMinEulerAngles;
            limitMaxEulerAngles = from.limitMaxEulerAngles;
            limitVXType = from.limitVXType;
            limitVYType = from.limitVYType;
            limitVZType = from.limitVZType;
            limitAVXType = from.limitAVXType;
            limitAVYType = from.limitAVYType;
            limitAVZType = from.limitAVZType;
            limitMinVelocity = from.limitMinVelocity;
            limitMaxVelocity = from.limitMaxVelocity;
            limitMinAngleVelocity = from.limitMinAngleVelocity;
            limitMaxAngleVelocity = from.limitMaxAngleVelocity;
            // Each list is cleared before filling so it ends up matching the source rather than
            // growing. Items are added as they are, without any per-item copy call.
            linkByPropertys.Clear();
            foreach (var item in from.linkByPropertys)
            {
                linkByPropertys.Add(item);
            }
            linkToPropertys.Clear();
            foreach (var item in from.linkToPropertys)
            {
                linkToPropertys.Add(item);
            }
            linkedBys.Clear();
            foreach (var item in from.linkedBys)
            {
                linkedBys.Add(item);
            }
            linkedTos.Clear();
            foreach (var item in from.linkedTos)
            {
                linkedTos.Add(item);
            }
            intDates.Clear();
            foreach (var item in from.intDates)
            {
                intDates.Add(item);
            }
            floatDates.Clear();
            foreach (var item in from.floatDates)
            {
                floatDates.Add(item);
            }
            strDates.Clear();
            foreach (var item in from.strDates)
            {
                strDates.Add(item);
            }
            // AddRange has the same effect as the foreach loops above.
            vector3Dates.Clear();
            vector3Dates.AddRange(from.vector3Dates);
            colorDates.Clear();
            colorDates.AddRange(from.colorDates);
            SubCopy(from);
        }

        /// <summary>
        /// Writes the persisted fields in a fixed order that Load reads back. showName,
        /// isSeparateXZ and boolDates are not part of this stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(BinaryWriter bw)
        {
            // BinaryWriter.Write(string) writes a length prefix and then the characters. A null
            // string throws, so these five strings need values before Save.
            bw.Write(name);
            bw.Write(parentName);
            bw.Write(prefabName);
            bw.Write(type);
            bw.Write(guid);
            // Save overwrites the cached position0 with the current world position. A save
            // therefore also updates what Copy would pass on.
            position0 = gmeObj.transform.position;
            bw.Write(position0.x);
            bw.Write(position0.y);
            bw.Write(position0.z);
            // This is the world-space rotation, matching the world position above.
            eulerAngles0 = gmeObj.transform.eulerAngles;
            bw.Write(eulerAngles0.x);
            bw.Write(eulerAngles0.y);
            bw.Write(eulerAngles0.z);
            // Scale comes from localScale, not world scale, so a scaled parent's factor is not
            // included.
            scale0 = gmeObj.transform.localScale;
            bw.Write(scale0.x);
            bw.Write(scale0.y);
            bw.Write(scale0.z);
            // BinaryWriter stores each bool as a single byte.
            bw.Write(isCastShadows);
            bw.Write(isCollider);
            bw.Write(isTrigger);
            bw.Write(isRigidbody);
            bw.Write(isUseGravity);
            bw.Write(isKinematic);
            bw.Write(mass);
            // The cached centerOfMass field is written here. No value is read from a Rigidbody.
            bw.Write(centerOfMass.x);
            bw.Write(centerOfMass.y);
            bw.Write(centerOfMass.z);
            bw.Write(isDetectCollisions);
            bw.Write(collisionDetectionMode);
            bw.Write(interpolationMode);
            bw.Write(limitPXType);
            bw.Write(limitPYType);
            bw.Write(limitPZType);
            bw.Write(limitEXType);
            bw.Write(limitEYType);
            bw.Write(limitEZType);
            // The position and euler angle min/max vectors follow the six position and angle type
            // ints, each as three floats in x, y, z order.
            bw.Write(limitMinPosition.x);
            bw.Write(limitMinPosition.y);
            bw.Write(limitMinPosition.z);
            bw.Write(limitMaxPosition.x);
            bw.Write(limitMaxPosition.y);
            bw.Write(limitMaxPosition.z);
            bw.Write(limitMinEulerAngles.x);
            bw.Write(limitMinEulerAngles.y);
            bw.Write(limitMinEulerAngles.z);
            bw.Write(limitMaxEulerAngles.x);
            bw.Write(limitMaxEulerAngles.y);
            bw.Write(limitMaxEulerAngles.z);
            bw.Write(limitVXType);
            bw.Write(limitVYType);
            bw.Write(limitVZType);
            bw.Write(limitAVXType);
            bw.Write(limitAVYType);
            bw.Write(limitAVZType);
            // The velocity and angular velocity min/max vectors follow the six velocity type ints,
            // each as three floats in x, y, z order.
            bw.Write(limitMinVelocity.x);
            bw.Write(limitMinVelocity.y);
            bw.Write(limitMinVelocity.z);
            bw.Write(limitMaxVelocity.x);
            bw.Write(limitMaxVelocity.y);
            bw.Write(limitMaxVelocity.z);
            bw.Write(limitMinAngleVelocity.x);
            bw.Write(limitMinAngleVelocity.y);
            bw.Write(limitMinAngleVelocity.z);
            bw.Write(limitMaxAngleVelocity.x);
            bw.Write(limitMaxAngleVelocity.y);
            bw.Write(limitMaxAngleVelocity.z);
            // Each link item writes its own fields through its Save method, right after this
            // count.
            bw.Write(linkByPropertys.Count);
            foreach (var item in linkByPropertys)
            {
                item.Save(bw);
            }
            bw.Write(linkToPropertys.Count);
            foreach (var item in linkToPropertys)
            {
                item.Save(bw);
            }
            bw.Write(linkedBys.Count);
            foreach (var item in linkedBys)
            {
                item.Save(bw);
            }
            bw.Write(linkedTos.Count);
            foreach (var item in linkedTos)
            {
                item.Save(bw);
            }
            bw.Write(intDates.Count);
            foreach (var item in intDates)
            {
                bw.Write(item);
            }
            bw.Write(floatDates.Count);
            foreach (var item in floatDates)
            {
                bw.Write(item);
            }
            bw.Write(strDates.Count);
            foreach (var item in strDates)
            {
                bw.Write(item);
            }
            bw.Write(vector3Dates.Count);
            foreach (var item in vector3Dates)
            {
                // This must pair with Lab3D.LoadVector3 in Load, which reads the same layout back.
                Lab3D.SaveVector3(bw, item);
            }
            bw.Write(colorDates.Count);
            foreach (var item in colorDates)
            {
                // This must pair with Lab3D.LoadColor in Load, which reads the same layout back.
                Lab3D.SaveColor(bw, item);
            }
            SubSave(bw);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            // Reads happen in exactly the order Save writes. A field added to one method must go
            // in the same place in the other, or every later value shifts.
            name = br.ReadString();
            parentName = br.ReadString();
            prefabName = br.ReadString();
            type = br.ReadString();
            guid = br.ReadString();
            // Only the cached fields are filled. Applying them to a GameObject is left to other
            // code.
            position0.x = br.ReadSingle();
            position0.y = br.ReadSingle();
            position0.z = br.ReadSingle();
            eulerAngles0.x = br.ReadSingle();
            eulerAngles0.y = br.ReadSingle();
            eulerAngles0.z = br.ReadSingle();
            scale0.x = br.ReadSingle();
            scale0.y = br.ReadSingle();
            scale0.z = br.ReadSingle();
            // Each ReadBoolean consumes the one byte Save wrote for the matching flag.
            isCastShadows = br.ReadBoolean();
            isCollider = br.ReadBoolean();
            isTrigger = br.ReadBoolean();
            isRigidbody = br.ReadBoolean();
            isUseGravity = br.ReadBoolean();
            isKinematic = br.ReadBoolean();
            mass = br.ReadSingle();
            centerOfMass.x = br.ReadSingle();
            centerOfMass.y = br.ReadSingle();
            centerOfMass.z = br.ReadSingle();
            isDetectCollisions = br.ReadBoolean();
            collisionDetectionMode = br.ReadInt32();
            interpolationMode = br.ReadInt32();
            limitPXType = br.ReadInt32();
            limitPYType = br.ReadInt32();
            limitPZType = br.ReadInt32();
            limitEXType = br.ReadInt32();
            limitEYType = br.ReadInt32();
            limitEZType = br.ReadInt32();
            limitMinPosition.x = br.ReadSingle();
            limitMinPosition.y = br.ReadSingle();
            limitMinPosition.z = br.ReadSingle();
            limitMaxPosition.x = br.ReadSingle();
            limitMaxPosition.y = br.ReadSingle();
            limitMaxPosition.z = br.ReadSingle();
            limitMinEulerAngles.x = br.ReadSingle();
            limitMinEulerAngles.y = br.ReadSingle();
            limitMinEulerAngles.z = br.ReadSingle();
            limitMaxEulerAngles.x = br.ReadSingle();
            limitMaxEulerAngles.y = br.ReadSingle();
            limitMaxEulerAngles.z = br.ReadSingle();
            limitVXType = br.ReadInt32();
            limitVYType = br.ReadInt32();
            limitVZType = br.ReadInt32();
            limitAVXType = br.ReadInt32();
            limitAVYType = br.ReadInt32();
            limitAVZType = br.ReadInt32();
            limitMinVelocity.x = br.ReadSingle();
            limitMinVelocity.y = br.ReadSingle();
            limitMinVelocity.z = br.ReadSingle();
            limitMaxVelocity.x = br.ReadSingle();
            limitMaxVelocity.y = br.ReadSingle();
            limitMaxVelocity.z = br.ReadSingle();
            limitMinAngleVelocity.x = br.ReadSingle();
            limitMinAngleVelocity.y = br.ReadSingle();
            limitMinAngleVelocity.z = br.ReadSingle();
            limitMaxAngleVelocity.x = br.ReadSingle();
            limitMaxAngleVelocity.y = br.ReadSingle();
            limitMaxAngleVelocity.z = br.ReadSingle();
            // Lists are appended to, not cleared. For example, if linkByPropertys already holds 2
            // entries and the stream count is 3, it ends with 5. Load is meant for a newly built
            // object.
            int linkByPropertyCount = br.ReadInt32();
            for (int i = 0; i < linkByPropertyCount; i++)
            {
                // A new instance is made for each entry, and its Load reads that entry's fields
                // from the current stream position.
                LinkByProperty linkByProperty = new LinkByProperty();
                linkByProperty.Load(br);
                linkByPropertys.Add(linkByProperty);
            }
            int linkToPropertyCount = br.ReadInt32();
            for (int i = 0; i < linkToPropertyCount; i++)
            {
                LinkToProperty linkToProperty = new LinkToProperty();
                linkToProperty.Load(br);
                linkToPropertys.Add(linkToProperty);
            }
            int linkedByCount = br.ReadInt32();
            for (int i = 0; i < linkedByCount; i++)
            {
                LinkedBy linkedBy = new LinkedBy();
                linkedBy.Load(br);
                linkedBys.Add(linkedBy);
            }
            int linkedToCount = br.ReadInt32();
            for (int i = 0; i < linkedToCount; i++)
            {
                LinkedTo linkedTo = new LinkedTo();
                linkedTo.Load(br);
                linkedTos.Add(linkedTo);
            }
            // The data lists are read in Save's order: int, float, string, Vector3, Color. Each
            // starts with its Int32 count.
            int intCount = br.ReadInt32();
            for (int i = 0; i < intCount; i++)
            {
                int item = br.ReadInt32();
                intDates.Add(item);
            }
            int floatCount = br.ReadInt32();
            for (int i = 0; i < floatCount; i++)
            {
                float item = br.ReadSingle();
                floatDates.Add(item);
            }
            int stringCount = br.ReadInt32();
            for (int i = 0; i < stringCount; i++)
            {
                string item = br.ReadString();
                strDates.Add(item);
            }
            int vector3Count = br.ReadInt32();
            for (int i = 0; i < vector3Count; i++)
            {
                // The out variable receives the vector read by the helper before it is appended.
                Lab3D.LoadVector3(br, out Vector3 item);
                vector3Dates.Add(item);
            }
            int colorCount = br.ReadInt32();
            for (int i = 0; i < colorCount; i++)
            {
                Lab3D.LoadColor(br, out Color item);
                colorDates.Add(item);
            }
            // Runs only after all base data and list counts have been consumed, so the stream sits
            // at the subclass's first byte.
            SubLoad(br);
        }
    }
}
