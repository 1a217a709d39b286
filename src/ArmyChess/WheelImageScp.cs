/*
 * Runs a spinning selection wheel in the UI. InitWheel lays out one piece per role on an ellipse
 * inside this rect. StartWheel moves a highlight from piece to piece every 0.1 s until StopWheel
 * is called. A few more steps then pass before the landed role goes to the BianshenImage object
 * and status becomes WAITOVER. GetPiece reads the landed piece and ClearWheel destroys the pieces,
 * so calls run in the order InitWheel, StartWheel, StopWheel, GetPiece, ClearWheel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace ArmyChess
{
    public class WheelImageScp : MonoBehaviour
    {
        public Transform piecePrefab;
        AudioControl.VoicePlayScp voicePlayScp;
        List<PieceInUIScp> pieceList;
        /// <summary>
        /// Index into pieceList of the highlighted piece; it is 0 after InitWheel and -1 after
        /// ClearWheel.
        /// </summary>
        int needle;
        public enum STATUS
        {
            IDLE,
            RUNNING,
            SLOWDOWN,
            WAITOVER
        }
        public STATUS status;

        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
        }

        IEnumerator ChooseRole()
        {
            yield return new WaitForSeconds(0.1f);
            // Steps while status stays RUNNING, which only StopWheel changes here. Each step
            // clears the old outline, advances the needle with wraparound to 0 and outlines the
            // new piece.
            for (int i = UnityEngine.Random.Range(30, 50); status == STATUS.RUNNING; i++)
            {
                pieceList[needle].DeOutline();
                needle += 1;
                if (needle >= pieceList.Count)
                {
                    needle = 0;
                }
                pieceList[needle].AddOutline();
                voicePlayScp.PlayAudio_Touch2();
                yield return new WaitForSeconds(0.1f);
            }
            // The int form of Random.Range excludes its upper bound and is drawn again at each
            // check, so this tail ends after three to five more steps.
            for (int i = 0; i < UnityEngine.Random.Range(3, 6); i++)
            {
                pieceList[needle].DeOutline();
                needle += 1;
                if (needle >= pieceList.Count)
                {
                    needle = 0;
                }
                pieceList[needle].AddOutline();
                voicePlayScp.PlayAudio_Touch2();
                yield return new WaitForSeconds(0.1f);
            }


            BianshenImageScp bianshenImageScp = GameObject.Find("BianshenImage").GetComponent<BianshenImageScp>();
            bianshenImageScp.SetInfo(pieceList[needle].GetRole());
            // Set only after the role is passed on, so WAITOVER marks that the needle no longer
            // moves.
            status = STATUS.WAITOVER;
        }


        public void InitWheel(PieceScp.CAMP camp, List<PieceScp.ROLE> roleList)
        {
            Vector3 position_center = transform.position;
            Vector3[] fourCorners = new Vector3[4];
            transform.GetComponent<RectTransform>().GetWorldCorners(fourCorners);
            float width = Vector3.Distance(fourCorners[0], fourCorners[3]);
            float height = Vector3.Distance(fourCorners[0], fourCorners[1]);
            // The radius is 40% of the shorter side of the rect's world corners, and the ellipse
            // is flattened to 70% on z. For example, a 500 by 300 rect gives a = 120 and b = 84.
            float r = 0.4f * Mathf.Min(width, height);
            float a = r, b = r * 0.7f;
            int n = roleList.Count;
            pieceList = new List<PieceInUIScp>();

            Transform chessBoard = GameObject.Find("ChessBoard").GetComponent<Transform>();
            for (int i = 0; i < n; i++)
            {
                PieceScp.ROLE role = roleList[i];
                Vector3 position;

                // A single role sits at the center because there is nothing to arrange around it.
                if (n == 1)
                {
                    position = position_center;
                }
                else if (n == 2)
                {
                    float du = -360f * i / n;
                    du = du / 360 * 2 * Mathf.PI;
                    position = position_center + new Vector3(a * Mathf.Cos(du), 1, b * Mathf.Sin(du));
                }
                else
                {
                    // Angles run clockwise from 0 in steps of 360/n degrees and are converted to
                    // radians. With n = 4, i = 1 gives -90°, which places the piece at (0, 1, -b)
                    // from the center.
                    float du = -360f * i / n;
                    du = du / 360 * 2 * Mathf.PI;
                    position = position_center + new Vector3(a * Mathf.Cos(du), 1, b * Mathf.Sin(du));
                }
                // Pieces are made children of the wheel at its rotation and are set up face up.
                Transform piece_Transform = Instantiate(piecePrefab, position, transform.rotation, transform);
                piece_Transform.GetComponent<PieceInUIScp>().InitParam(camp, role, PieceScp.STATUS.FRONT, false, 1.0f);
                pieceList.Add(piece_Transform.GetComponent<PieceInUIScp>());
            }
            needle = 0;
        }

        public void StartWheel()
        {
            status = STATUS.RUNNING;
            StartCoroutine(ChooseRole());
        }

        public void StopWheel()
        {
            status = STATUS.SLOWDOWN;
        }

        public void ClearWheel()
        {
            foreach (PieceInUIScp piece in pieceList)
            {
                DestroyImmediate(piece.gameObject);
            }
            pieceList = null;
            needle = -1;
        }

        public AIScp.VirtualPiece GetPiece()
        {
            // Valid only between InitWheel and ClearWheel, since ClearWheel nulls the list and
            // sets needle to -1. The returned virtual piece is always face up at (0, 0).
            var p = pieceList[needle];
            PieceScp.CAMP camp = p.GetCamp();
            PieceScp.ROLE role = p.GetRole();
            return new AIScp.VirtualPiece(camp, role, PieceScp.STATUS.FRONT, new Vector2(0, 0));
        }
    }
}
