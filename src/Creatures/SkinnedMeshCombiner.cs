using UnityEngine;
using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// Merges every child skinned mesh into one mesh on this object with a single atlas texture. It
    /// destroys the source children, so it must run only once per object.
    /// </summary>
    public class SkinnedMeshCombiner : MonoBehaviour 
    {
        void Start () 
        {
            //1차 변수 선언
            SkinnedMeshRenderer[] smr = GetComponentsInChildren<SkinnedMeshRenderer>();     //이 오브젝트 밑에 하위 오브젝트로 있는 모든 스킨드 메시 랜더러 
            List<Transform> transforms = new List<Transform>();             //Mesh가 가지고 있는 bone들 (CombinedMesh에 들어갈 BoneArray)
            List<BoneWeight> weights = new List<BoneWeight>();              //Mesh의 BoneWeight를 저장하는 리스트
            List<CombineInstance> combine = new List<CombineInstance>();    //Mesh를 합하는 용도
            List<Texture2D> textures = new List<Texture2D>();               //모든 메시들의 텍스쳐2D들
            
            //각 스킨드 메시들의 subMeshCount들을 다 더함 
            int numSubs = 0;
            foreach (SkinnedMeshRenderer smr1 in smr)
            {
                // Sums submeshes per renderer, but the array below is indexed per renderer. It is
                // large enough only while every mesh has at least one submesh.
                numSubs += smr1.sharedMesh.subMeshCount;
            }

            // Vertex counts are stored in renderer order, and that order must match the order of
            // the combine list and the atlas rects for the UV remap below.
            int[] lastRetVertexCountsList = new int[numSubs];           //개별 메시들의 vertex 수 저장에 사용

            int bonesOffset = 0;
            for (int i = 0; i < smr.Length; i++)        //모든 메시들을 for문으로 돌면서
            {
                SkinnedMeshRenderer oldSMR = smr[i];    //각각의 메시 타겟 객체에 넣음
                
                BoneWeight[] meshBoneweight = oldSMR.sharedMesh.boneWeights;
                
                foreach (BoneWeight bw in meshBoneweight)   //각각의 BoneWeight 요소들의 bone index를 Combine 후의 bone 배열 기준으로 보정
                {
                    BoneWeight bWeight = bw;

                    // Each mesh's bone indices are shifted by the number of bones in the meshes
                    // before it, because all bones are put into one array in this order.
                    bWeight.boneIndex0 += bonesOffset;
                    bWeight.boneIndex1 += bonesOffset;
                    bWeight.boneIndex2 += bonesOffset;
                    bWeight.boneIndex3 += bonesOffset;

                    weights.Add(bWeight);   //weights 리스트에 추가
                }

                // The offset has to grow by the same bone count that is added to transforms, or
                // the weights point at another mesh's bones.
                bonesOffset += oldSMR.bones.Length;

                Transform[] meshBones = oldSMR.bones;   
                foreach (Transform bone in meshBones)   //개별 메시들의 본들을 transforms 리스트에 우선 추가
                {
                    transforms.Add(bone);
                }

                //모든 텍스쳐들을 textures 리스트에 넣어놓음 (Atlas 합칠 때 쓰임)
                // The shared material is read, so no copy of it is made for a renderer that is
                // destroyed below.
                if (oldSMR.sharedMaterial.mainTexture != null)
                {
                    textures.Add(oldSMR.renderer.sharedMaterial.mainTexture as Texture2D);
                }
                else
                {
                    // A renderer without a texture takes a white one, so every mesh keeps its own
                    // atlas rect for the UV remap.
                    textures.Add(Texture2D.whiteTexture);
                }

                CombineInstance ci = new CombineInstance();
                ci.mesh = oldSMR.sharedMesh;                            //개별 메시의 mesh
                lastRetVertexCountsList[i] = ci.mesh.vertexCount;       //개별 메시들의 vertex 수 저장
                ci.transform = transform.worldToLocalMatrix * oldSMR.transform.localToWorldMatrix;
                combine.Add(ci);

                // Destroy is deferred to the end of the frame, so the bones and meshes read above
                // stay usable until the combined renderer is built.
                Destroy(oldSMR.gameObject);
            }

            //for문으로 1차리스트에 다 넣은 transform을 Matrix로 변환하여 붙이는 부분
            List<Matrix4x4> bindposes = new List<Matrix4x4>();
            for (int i = 0; i < transforms.Count; i++)
            {
                // Bindposes follow the order of the bone list, so each one matches the bone at the
                // same index in r.bones. Each takes the combined mesh's space (this object's) to
                // the bone's.
                bindposes.Add(transforms[i].worldToLocalMatrix * transform.localToWorldMatrix);
            }

            //2차변수 선언
            SkinnedMeshRenderer r = gameObject.AddComponent<SkinnedMeshRenderer>();     //Combine된 메시에 스킨드메시 랜더러 컴포넌트를 붙임
            r.sharedMesh = new Mesh();                                                  //Combine된 메시 
            // mergeSubMeshes true gives a single submesh for the one atlas material; useMatrices
            // true bakes each child's transform relative to this object into the vertices.
            r.sharedMesh.CombineMeshes(combine.ToArray(), true, true);                  //개별 메시를 Combine된 메시로 옮김

            //AtlasMaker추가//--------------------------------------
            Texture2D atlas = new Texture2D(128, 128);              
            // PackTextures resizes the atlas as needed and returns one 0..1 rect per texture in
            // input order, with no padding between them.
            Rect[] packingResult = atlas.PackTextures(textures.ToArray(), 0); //넣었던 텍스쳐들을 하나의 Atlas 텍스쳐로 합성하여 그 정보를 Rect로 반환            

            Vector2[] atlasUV = r.sharedMesh.uv;            //개별 메시들의 UV들이 합쳐질 배열
            Vector2[] uvArray = new Vector2[atlasUV.Length];     //1차적으로 우선 메시의 UV의 임시 저장 배열

            int meshIndex = 0;
            int last_index = 0;

            // Each vertex UV is mapped into its mesh's atlas rect. E.g. a UV of (0.5, 0.5) in a
            // rect from 0 to 0.5 on both axes becomes (0.25, 0.25).
            for (int tmpPos = 0; tmpPos < uvArray.Length; tmpPos++)     //Atlas에 넣기 전에 Atlas 상의 UV 좌표를 미리 구해놓음 (정의상 uv좌표의 (0,0)은 왼쪽 하단이고 (1,1)은 오른쪽 상단)
            {
                // Moves to the next mesh once this mesh's vertices are used up. The combined
                // vertices are in combine order, so the counts line up with the packed rects.
                if (tmpPos >= lastRetVertexCountsList[meshIndex] + last_index)   //해당 메시의 vertex 수만큼 일을 다 넘었는지 체크
                {
                    last_index += lastRetVertexCountsList[meshIndex];
                    meshIndex++;
                }

                uvArray[tmpPos].x = Mathf.Lerp(packingResult[meshIndex].xMin, packingResult[meshIndex].xMax, atlasUV[tmpPos].x);     //UV좌표 변환
                uvArray[tmpPos].y = Mathf.Lerp(packingResult[meshIndex].yMin, packingResult[meshIndex].yMax, atlasUV[tmpPos].y);     //UV좌표 변환
            }

            //Material 추가//---------
            Material mat = new Material(Shader.Find("Diffuse"));        //Combine된 mesh의 material 설정
            mat.mainTexture = atlas;                                    //Combine된 mesh에 atlas texture를 메인 메테리얼로 넣어줌 (Combine된 Mesh에는 텍스쳐를 Atlas로 합친 텍스쳐를 넣어야 함.)
            
            //Combine된 Mesh 값들 설정//------------
            r.sharedMesh.uv = uvArray;          //Combine된 메시의 uv
            r.sharedMaterial = mat;             //Combine된 메시의 material
            // Bones, weights and bindposes are set after the UVs, and all three must use the same
            // bone order.
            r.bones = transforms.ToArray();                     //Combine된 메시의 본 
            r.sharedMesh.boneWeights = weights.ToArray();       //Combine된 mesh의 boneWeights
            r.sharedMesh.bindposes = bindposes.ToArray();       //Combine된 mesh의 bindPoses
            // Bounds are recalculated because the combined vertices are in this object's space
            // around the new mesh.
            r.sharedMesh.RecalculateBounds();
        }	
    }
}
